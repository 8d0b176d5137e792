/*
 * Holds shared EVDELIA constants: a data folder name and build and source-control identification
 * kept as plain strings.
 */
namespace EVDELIA {
  public class EvdeliaConst {
    public const string builtDataPathName = "hvrdata";
  }

  public static class VersionInfo {
    public static string BUILD_NUMBER = "65";
    public static string BUILD_HOST = "build-host.example";
    public static string BUILD_DATE = "2017-04-18 10:13";
    /// <summary>
    /// BUILD_INFO and GIT_INFO repeat the fields above them, joined by a space, so both must change
    /// together.
    /// </summary>
    public static string BUILD_INFO = "build-host.example 2017-04-18 10:13";
    public static string GIT_BRANCH = "release/0.4.2f1";
    public static string GIT_HASH = "05e0d996";
    public static string GIT_MODIFIED = "False";
    public static string GIT_INFO = "release/0.4.2f1 05e0d996";
    public static string VERSION = "0.4.2f1";
  }
}
