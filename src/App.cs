/*
 * Static configuration strings shared program-wide: platform name, version and resource file
 * names, web addresses and a working-directory path.
 */
using System.IO;
public class App
{
    public static string PLATFORM = "android";
    public static string VERSION_FILE = "version.txt";
    public static string VERSION_NUM_FILE = "versionnumber";
    public static string RESOURCES_DIR = "_Resources";
    public static string WEB_URL = string.Empty;
    public static string LOCAL_WEB_URL = string.Empty;
    /// <summary>
    /// Set once at type initialization, with backslashes swapped and a slash appended, e.g. C:\game
    /// becomes C:/game/.
    /// </summary>
    public static string SVN_PATH = Directory.GetCurrentDirectory().Replace("\\", "/") + "/";
}
