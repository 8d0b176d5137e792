namespace EVDELIA.Dev
{
    /// <summary>
    /// Running mean of the samples accumulated so far; 0 before any.
    /// </summary>
    public class Statistic
    {
        private double sum;
        private int count;

        public void Accumulate(float value)
        {
            sum += value;
            count++;
        }

        public float Avg()
        {
            return count == 0 ? 0f : (float) (sum / count);
        }
    }
}
