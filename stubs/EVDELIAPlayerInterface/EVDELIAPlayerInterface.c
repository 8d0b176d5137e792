/* Stand-in for the EVDELIA native player library: per-frame timers and their statistics.
 * Frames are begun and ended by the player; within a frame each named value sums the time of its
 * timed sections (a monotonic clock, in milliseconds) and counts its calls. The last
 * Statistics_GetMaxTrackedFrames() frames are kept. Drawing the graphs needs a renderer, which is
 * not rebuilt: Unity_RenderTimers draws nothing. A C# bool is returned as a 4-byte int. */
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define MAX_VALUES 64
#define NAME_SIZE 64
#define MAX_DEPTH 32

enum { STAT_MAX, STAT_MIN, STAT_AVG, STAT_CALLS, STAT_CUR };

typedef struct { double ms[MAX_VALUES]; int calls[MAX_VALUES]; } Frame;

static char names[MAX_VALUES][NAME_SIZE];
static int nameCount;
static Frame *frames;
static int frameCount, maxFrames = 300, frameOpen;
static struct { int value; double start; } timers[MAX_DEPTH];
static int depth;

static double now_ms(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec * 1e3 + t.tv_nsec / 1e6;
}

static int find_value(const char *name, int add)
{
    for (int i = 0; i < nameCount; i++)
        if (strncmp(names[i], name, NAME_SIZE - 1) == 0) return i;
    if (!add || nameCount == MAX_VALUES) return -1;
    strncpy(names[nameCount], name, NAME_SIZE - 1);
    return nameCount++;
}

/* Drops the oldest frames so that at most n remain. */
static void keep_frames(int n)
{
    if (frameCount <= n) return;
    memmove(frames, frames + frameCount - n, n * sizeof(Frame));
    frameCount = n;
}

void Statistics_SetMaxTrackedFrames(int max)
{
    keep_frames(max);
    frames = realloc(frames, max * sizeof(Frame));
    maxFrames = max;
}

int Statistics_GetMaxTrackedFrames(void) { return maxFrames; }
int Statistics_GetTrackedFramesCount(void) { return frameCount; }
int Statistics_GetTrackedValueCount(void) { return nameCount; }

int Statistics_GetTrackedValueName(int idx, char *name, int size)
{
    if (idx < 0 || idx >= nameCount || size < 1) return 0;
    strncpy(name, names[idx], size - 1);
    name[size - 1] = '\0';
    return 1;
}

void Interface_BeginFrame(void)
{
    if (!frames) frames = malloc(maxFrames * sizeof(Frame));
    keep_frames(maxFrames - 1);
    memset(&frames[frameCount++], 0, sizeof(Frame));
    frameOpen = 1;
}

void Interface_EndFrame(void) { frameOpen = 0; }

int Unity_PushTimer(const char *id)
{
    if (depth == MAX_DEPTH) return -1;
    timers[depth].value = find_value(id, 1);
    timers[depth].start = now_ms();
    return depth++;
}

int Unity_PopTimer(void)
{
    if (depth == 0) return -1;
    depth--;
    int v = timers[depth].value;
    if (frameOpen && v >= 0) {
        frames[frameCount - 1].ms[v] += now_ms() - timers[depth].start;
        frames[frameCount - 1].calls[v]++;
    }
    return depth;
}

int Unity_RenderTimers(int drawFrameRate, int decodeFrameRate) { return 0; }

/* Max, min and average over the tracked frames in which the value was timed; calls and current
 * time of the last frame. */
float Statistics_Get(const char *valueName, int stat)
{
    int v = find_value(valueName, 0);
    if (v < 0 || frameCount == 0) return 0;
    Frame *last = &frames[frameCount - 1];
    if (stat == STAT_CALLS) return last->calls[v];
    if (stat == STAT_CUR) return last->ms[v];
    double max = 0, min = 0, sum = 0;
    int n = 0;
    for (int f = 0; f < frameCount; f++) {
        if (!frames[f].calls[v]) continue;
        double ms = frames[f].ms[v];
        if (!n || ms > max) max = ms;
        if (!n || ms < min) min = ms;
        sum += ms;
        n++;
    }
    return stat == STAT_MAX ? max : stat == STAT_MIN ? min : n ? sum / n : 0;
}
