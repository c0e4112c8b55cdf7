/*
 * Helpers for reading and writing whole text files and for opening the Android package installer
 * on an APK file. installAPK asks GameManager for the device API level and chooses one of two
 * install routines. At level 24 and above the APK is passed as a FileProvider content URI with a
 * read grant; below 24 it is passed as a file URI straight to the package installer activity. Both
 * routines catch any exception, log its message and return false.
 */
using System;
using UnityEngine;
using System.IO;
using LuaFramework;

public class Util
{
    public static void str2file(string str, string filename)
    {
        // CreateText creates the file or overwrites an existing one. Nothing here is caught, so IO
        // errors reach the caller.
        StreamWriter sw = new FileInfo(filename).CreateText();
        sw.Write(str);
        sw.Close();
    }

    public static string file2str(string filename)
    {
        StreamReader sr;
        // Only the open step is guarded. A file that cannot be opened gives null, while an empty
        // file gives "", so callers can tell the two apart.
        try
        {
            sr = File.OpenText(filename);
        }
        catch
        {
            return null;
        }
        string str = sr.ReadToEnd();
        sr.Close();
        return str;
    }
    
    public static bool installAPK(string path,bool bReTry=true)
    {
        int androidAPILevel = GameManager.instance.GetAndroidAPILevel();
        Debug.Log("installAPK androidAPILevel=" + androidAPILevel);
        if(androidAPILevel >= 24)
        {
            return InstallAPK_API24(path);
        }
        else
        {
            return InstallAPK_UnderAPI24(path);
        }

    }

    public static bool InstallAPK_UnderAPI24(string apkPath)
    {
        try
        {

            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            string actionView = intentClass.GetStatic<string>("ACTION_VIEW");

            int flag = intentClass.GetStatic<int>("FLAG_ACTIVITY_NEW_TASK");
            AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", actionView);

            AndroidJavaObject file = new AndroidJavaObject("java.io.File", apkPath);
            AndroidJavaClass uri = new AndroidJavaClass("android.net.Uri");

            AndroidJavaObject apkUri = uri.CallStatic<AndroidJavaObject>("fromFile", file);
            intent.Call<AndroidJavaObject>("setDataAndType", apkUri, "application/vnd.android.package-archive");
            // 由于没有在Activity环境下启动Activity,设置下面的标签
            intent.Call<AndroidJavaObject>("addFlags", flag);
            // The installer activity is named explicitly. If a device lacks that component,
            // startActivity throws and the method returns false.
            intent.Call<AndroidJavaObject>("setClassName", "com.android.packageinstaller", "com.android.packageinstaller.PackageInstallerActivity");
            AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intent);
            // True only means the installer screen was requested, not that the install finished.
            return true;
        }
        catch (Exception e)
        {
            Debug.Log("InstallAPK_UnderAPI24 e=" +e.Message);
            return false;
        }

    }

    public static bool InstallAPK_API24(string apkPath)
    {
        // Stays true unless one of the Java calls below throws.
        bool isSuccess = true;
        try
        {
            AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject obj = player.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject context = obj.Call<AndroidJavaObject>("getApplicationContext");

            string packageName = context.Call<string>("getPackageName");
            // This authority must match a FileProvider declared in the app manifest. getUriForFile
            // throws if it does not, or if the file lies outside the provider's configured paths.
            string name = packageName + ".fileprovider";//FileProvider名字
            AndroidJavaClass intentCls = new AndroidJavaClass("android.content.Intent");
            string actionView = intentCls.GetStatic<string>("ACTION_VIEW");//安装界面的ACTION   
            AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", actionView);//创建Intent实例   
            int flags = intentCls.GetStatic<int>("FLAG_ACTIVITY_NEW_TASK");//intent.addFlags()需要传入的参数值为跳转后的新任务栈
            int readFlag = intentCls.GetStatic<int>("FLAG_GRANT_READ_URI_PERMISSION");//添加读取文件uri权限

            AndroidJavaObject file = new AndroidJavaObject("java.io.File", apkPath);
            // This uses the support-library FileProvider class. If that class is not in the build,
            // the lookup fails and the method returns false.
            AndroidJavaClass fileProvider = new AndroidJavaClass("android.support.v4.content.FileProvider");//调用FileProvider类的中的getUriForFile方法
            AndroidJavaObject apkUri = fileProvider.CallStatic<AndroidJavaObject>("getUriForFile", context, name, file);

            intent.Call<AndroidJavaObject>("setDataAndType", apkUri, "application/vnd.android.package-archive");//设置为intent的一些数据类型   
            intent.Call<AndroidJavaObject>("addFlags", flags);//intent.addFlags()需要传入的参数值为跳转后的新任务栈   
            // Without this flag the installer cannot open the content URI.
            intent.Call<AndroidJavaObject>("addFlags", readFlag);

            obj.Call("startActivity", intent);//通过startActivity()方法跳转到可以执行安装的界面来进行安装   
        }
        catch (Exception e)
        {
            Debug.Log("InstallAPK_API24 e=" + e.Message);
            isSuccess = false;
        }
        return isSuccess;
    }
}
