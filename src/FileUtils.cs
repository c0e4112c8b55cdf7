using System.Collections.Generic;
using System.IO;

/// <summary>
/// File checks and the Lua search paths that LuaClient puts on package.path.
/// </summary>
public class FileUtils
{
    public static List<string> searchPaths = new List<string>();

    public static bool fileExists(string path)
    {
        return File.Exists(path);
    }

    public static void AddSearchPath(string path)
    {
        if (!searchPaths.Contains(path))
        {
            searchPaths.Add(path);
        }
    }
}
