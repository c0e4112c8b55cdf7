/*
 * Computes lowercase hexadecimal MD5 and SHA-1 digests of strings and formats byte counts as
 * megabytes. Each result is memoized per input string in a public static dictionary, so repeat
 * calls skip hashing. Both digest methods follow the same path: check the cache, hash the ASCII
 * bytes, write two hex characters per byte, then store and return.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class HelperManager
{
    public static Dictionary<string, string> md5Dict = new Dictionary<string, string>();
    public static Dictionary<string, string> sha1Dict = new Dictionary<string, string>();

    /// <summary>
    /// Shared by every md5hexdigest call and cleared before each use, so its contents only hold the
    /// most recent digest.
    /// </summary>
    private static StringBuilder stringBuilder = new StringBuilder(256);

    public static string md5hexdigest(string str)
    {
        if (md5Dict.ContainsKey(str))
        {
            return md5Dict[str];
        }
        // Encoding.ASCII turns characters outside ASCII into '?' before hashing; the 16-byte MD5
        // digest becomes 32 hex characters.
        byte[] hash = MD5.Create().ComputeHash(Encoding.ASCII.GetBytes(str));
        stringBuilder.Clear();
        for (int i = 0; i < hash.Length; i++)
        {
            stringBuilder.Append(hash[i].ToString("x2"));
        }
        string ret = stringBuilder.ToString();
        
        Debug.Log(string.Format("md5hexdigest {0} {1}", str, ret));
        if (str.ToLower() == "lua")
        {
            Debug.LogError(string.Format("md5hexdigest {0} {1}", str, ret));
        }
        md5Dict.Add(str, ret);
        return ret;
    }

    public static string sha1hexdigest(string str)
    {
        if (sha1Dict.ContainsKey(str))
        {
            return sha1Dict[str];
        }
        // SHA-1 yields 20 bytes, so the returned string is 40 hex characters.
        byte[] hash = SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(str));
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            sb.Append(hash[i].ToString("x2"));
        }
        sha1Dict.Add(str, sb.ToString());
        return sb.ToString();
    }

    public static string Byte2MB(long bytes)
    {
        // Divides by 1024 twice in float and keeps two decimals, e.g. 1572864 bytes gives 1.5 and
        // the string "1.50".
        return (bytes / 1024f / 1024f).ToString("f2");
    }
}
