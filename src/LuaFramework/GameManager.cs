/*
 * Boots the game. Awake sets up a rotating file log and on-demand sprite-atlas loading, then
 * starts an installer coroutine that compares the "package|asset" pairs in version.txt across
 * internal storage, external storage and the web server. If the package part matches but the asset
 * part differs, it fetches the server's files.txt, compares MD5s against local files, and
 * downloads changed files through up to eight concurrent HttpDownloader requests that pull names
 * from a shared queue. On Android a different package part leads to an APK download and install
 * instead. When installing ends, a ResourceManager is added if asset bundles are loaded, and then
 * LuaClient and SocketManager start.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using UnityEngine;
using UnityEngine.UI;

using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using LuaInterface;
using System.Reflection;
using System;

using System.Text;
using System.Threading;
using UnityEngine.Networking;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using static UnityEngine.UI.CanvasScaler;
using System.Linq;
using UnityEngine.U2D;

namespace LuaFramework {
    /// <summary>
    /// Heart and soul.
    /// </summary>
    public class GameManager : MonoBehaviour {
        /// <summary>
        /// Inspector switches. Each matters only when the platform is neither mobile nor
        /// WindowsPlayer, because the matching Is... methods return true on those platforms
        /// whatever the flag says.
        /// </summary>
        public bool isUpgradeAB;
        public bool isLoadAB;
        public bool isDownloadDLC;

        /// <summary>
        /// One row of a files.txt table: the MD5 is compared as a plain string against md5file's
        /// lowercase hex output, and size is in bytes.
        /// </summary>
        public class FileHash {
            public string md5;
            public long size;

            public FileHash(string md5, long size) {
                this.md5 = md5;
                this.size = size;
            }
        }

        /// <summary>
        /// Set in Awake, so the most recently awakened GameManager is the one other code reaches.
        /// </summary>
        public static GameManager instance;

        /// <summary>
        /// Both paths are filled in Awake from AppConst.ExternalStorage before InitLog runs; they
        /// stay null until then.
        /// </summary>
        static string logRoot = null;
        static string log1Path = null;

        /// <summary>
        /// Found in Init as Canvas/Installer. Every progress and hint method looks up its children
        /// "progress/Image", "progress/Text", "hint" and "version" by path, so those children must
        /// exist before InstallerBegin runs.
        /// </summary>
        private GameObject installer;
        /// <summary>
        /// Set by OnDestroy. Both download end callbacks check it and stop retrying or chaining new
        /// requests once it is set.
        /// </summary>
        private bool isInstallerExit = false;

        /// <summary>
        /// version.txt holds "package|asset". Index 0 is the package version and index 1 the asset
        /// version, and both are trimmed and lowercased before comparison. files.txt rows are
        /// "name|md5|size", and dlc.txt lists one file name per line.
        /// </summary>
        const string versionFileName = "version.txt";
        const string filesTxt = "files.txt";
        const string dlcTxt = "dlc.txt";
        /// <summary>
        /// Server subfolder that asset files are fetched from (see DownloadEndCallback).
        /// version.txt, files.txt and dlc.txt are fetched from the web server root.
        /// </summary>
        public const string ABWorld = "ABWorld";

        public string identifier;
        public string versionExternalStorage;

        /// <summary>
        /// The package version comes from the internal copy of version.txt. The asset version comes
        /// from the external copy if one exists, otherwise from the internal one.
        /// </summary>
        private string localVersionPackage;
        private string localVersionAsset;

        /// <summary>
        /// Raw server version.txt text. After a successful asset update it is written to external
        /// storage, which makes it the local version on the next launch.
        /// </summary>
        private string versionWebserver;
        private string remoteVersionPackage;
        private string remoteVersionAsset;

        private string versionInternalStorage;

        /// <summary>
        /// Four progress steps: the local version is read, the server version is downloaded, the
        /// packaged files.txt is parsed, and dlc.txt is downloaded. After the second step the bar
        /// shows 2/4 = 50%.
        /// </summary>
        private int installerStepCount = 4;
        private int installerStepCounter = 0;
        /// <summary>
        /// Count of server entries visited by InstallerDiffMd5. InstallerBegin divides it by
        /// webserverHash.Count to drive the bar while the comparison runs.
        /// </summary>
        private int diffMd5Counter = 0;

        public static string externalStorage = null;
        public static string webServer = null;

        /// <summary>
        /// Built from the packaged files.txt. Used to decide whether a file missing from external
        /// storage is already current inside the package.
        /// </summary>
        public static Dictionary<string, FileHash> packageHash = new Dictionary<string, FileHash>();       // key=filename
        /// <summary>
        /// Built from the server files.txt, leaving out names that would resolve outside external
        /// storage.
        /// </summary>
        public static Dictionary<string, FileHash> webserverHash = new Dictionary<string, FileHash>();     // key=filename
        /// <summary>
        /// Names from dlc.txt. InstallerDiffMd5 never queues these; it only deletes an external
        /// copy whose MD5 no longer matches the server.
        /// </summary>
        public static HashSet<string> downloadHash = new HashSet<string>();

        /// <summary>
        /// Total bytes of all queued files, summed once in InstallerDiffMd5 and shown in the
        /// download hint.
        /// </summary>
        private long downloadSize = 0;
        /// <summary>
        /// Stays null until InstallerDiffMd5 has finished, and InstallerBegin treats the switch to
        /// non-null as the signal that the comparison is done. Download callbacks lock on the queue
        /// object itself.
        /// </summary>
        private Queue<string> downloadQueue;

        /// <summary>
        /// Bytes reported by DownloadProgressCallback since InstallerDownload last reset it.
        /// Because it is reset about once a second, the displayed value is roughly bytes per
        /// second.
        /// </summary>
        private long downloadSpeed = 0;
        private float downloadSpeedTimer;
        private object downloadSpeedLock = new object();
        private object downloadFinishedCountLock = new object();
        private int downloadFinishedCount = 0;
        private int downloadRequestCount = 0;

        /// <summary>
        /// Writer for log1.txt. Opened in Awake and closed in OnApplicationQuit; the log handler
        /// writes only while fs is not null.
        /// </summary>
        private FileStream fs = null;
        private StreamWriter sw = null;

        /// <summary>
        /// Warnings are written to the file once per distinct message text. Other log types are not
        /// deduplicated.
        /// </summary>
        private HashSet<string> warningHashSet = new HashSet<string>();

        public static string GetABWorld() {
            return ABWorld;
        }

        /// <summary>
        /// True on mobile and Windows player builds; anywhere else, such as the editor, the
        /// matching inspector flag decides. The two methods below follow the same rule.
        /// </summary>
        public bool IsUpgradeAB() {
            return Application.isMobilePlatform || Application.platform == RuntimePlatform.WindowsPlayer || isUpgradeAB;
        }

        public bool IsLoadAB() {
            return Application.isMobilePlatform || Application.platform == RuntimePlatform.WindowsPlayer || isLoadAB;
        }

        public bool IsDownloadDLC() {
            return Application.isMobilePlatform || Application.platform == RuntimePlatform.WindowsPlayer || isDownloadDLC;
        }

        /// <summary>
        /// Divides by 1024 twice and formats to two decimals, e.g. 5,242,880 bytes gives "5.00".
        /// </summary>
        private string Byte2MB(long bytes) {
            return (bytes / 1024f / 1024f).ToString("f2");
        }

        public void InstallerProgressReset() {
            installer.transform.Find("progress/Image").GetComponent<Image>().fillAmount = 0;
            installer.transform.Find("progress/Text").GetComponent<Text>().text = string.Empty;
            installer.transform.Find("hint").GetComponent<Text>().text = string.Empty;
        }

        /// <summary>
        /// True when the name was listed in dlc.txt. IsDownloadFile below performs the same check
        /// and is the one InstallerDiffMd5 uses.
        /// </summary>
        public bool IgnoreDLCFile(string filename) {
            return downloadHash.Contains(filename);
        }

        public bool IsDownloadFile(string filename) {
            return downloadHash.Contains(filename);
        }

        // 下载文件大小和下载速度
        private void InstallerProgressSpeed(string downloadName, long downloadSize, long downloadSpeed) {
            // Both the size and the speed are converted with Byte2MB, so a speed of 1,572,864
            // bytes shows as "1.50".
            string speed = string.Format("{0} 更新{1}MB 下载速度{2}MB/S", downloadName, Byte2MB(downloadSize), Byte2MB(downloadSpeed));
            installer.transform.Find("hint").GetComponent<Text>().text = speed;
        }

        // [0-1]
        private void InstallerProgressBar(float downloadPercent) {
            // The percent label is floored, so 0.756 shows as 75% while the bar fills to 0.756.
            installer.transform.Find("progress/Image").GetComponent<Image>().fillAmount = downloadPercent;
            installer.transform.Find("progress/Text").GetComponent<Text>().text = Math.Floor(downloadPercent * 100) + "%";
        }

        /// <summary>
        /// 屏幕自适应
        /// </summary>
        private void InitScreen() {
            // The design ratio is 1334/750 ≈ 1.779. A 4:3 screen (1.333) gives adjustor ≈ 1.33 and
            // matches width (0). A 2340x1080 screen (2.17) leaves adjustor at 0 and matches height
            // (1). adjustor is used only as a flag.
            float designRatio = 1334f / 750f;
            int screenWidth = Screen.width;
            int screenHeight = Screen.height;
            float screenRatio = screenWidth / (float)screenHeight;
            float adjustor = 0;
            if (screenRatio < designRatio) {
                adjustor = designRatio / screenRatio;
            }
            // Requires a root object named "Canvas" that carries a CanvasScaler.
            CanvasScaler canvasScaler = GameObject.Find("Canvas").GetComponent<CanvasScaler>();
            Debug.Log("InitScreen adjustor=" + adjustor);
            if (adjustor == 0) {
                canvasScaler.matchWidthOrHeight = 1;
            }
            else {
                canvasScaler.matchWidthOrHeight = 0;
            }
        }

        private void InitLog() {
            if (!Directory.Exists(logRoot)) {
                Directory.CreateDirectory(logRoot);
            }

            // Runs from 3 down to 1 so each file is copied on before it is overwritten: log3→log4,
            // log2→log3, log1→log2. That keeps up to four logs, and log4 is replaced on every
            // start.
            for (int i = 3; i >= 1; i--) {
                string filename = logRoot + "/log" + i + ".txt";
                string nextFilename = logRoot + "/log" + (i + 1) + ".txt";
                if (File.Exists(filename)) {
                    File.Copy(filename, nextFilename, true);
                }
            }

            // Creates log1 or empties it, then releases the handle so the append stream in Awake
            // can open the file.
            File.Create(log1Path).Dispose();
        }

        void Awake() {
            instance = this;

            // The paths must exist before InitLog, and the append stream is opened only after
            // rotation has moved and emptied log1.
            logRoot = AppConst.ExternalStorage + "/log";
            log1Path = logRoot + "/log1.txt";

            InitLog();
            fs = new FileStream(log1Path, FileMode.Append);
            sw = new StreamWriter(fs);
            // This handler can be called from any thread, which is why the method is marked
            // Synchronized.
            Application.logMessageReceivedThreaded += logMessageReceivedThreaded;
            // Unity raises atlasRequested for sprite atlases that are not already loaded, and
            // AtlasRequestedCallback supplies them.
            SpriteAtlasManager.atlasRequested += AtlasRequestedCallback;

            identifier = Application.identifier;
            externalStorage = AppConst.ExternalStorage;
            webServer = AppConst.WebServer;

            // InitScreen runs before Init because Init starts the installer coroutine on the same
            // Canvas.
            InitScreen();
            Init();
        }

        private void AtlasRegisteredCallback(SpriteAtlas spriteAtlas) {
            Debug.LogFormat("Registered {0}.", spriteAtlas.name);
        }

        /// <summary>
        /// Answers synchronously. In asset-bundle mode it loads bundle "spriteatlas_&lt;tag&gt;"
        /// (lowercased) with asset name tag. Otherwise it loads Resources path
        /// SpriteAtlas/&lt;tag&gt;/&lt;tag&gt;. The callback receives whatever is returned,
        /// including null.
        /// </summary>
        private void AtlasRequestedCallback(string tag, Action<SpriteAtlas> callback) {
            if (IsLoadAB()) {
                SpriteAtlas sa = ResourceManager.instance.LoadSpriteAtlas(("SpriteAtlas_" + tag).ToLower(), tag);
                callback(sa);
            }
            else {
                SpriteAtlas sa = Resources.Load<SpriteAtlas>("SpriteAtlas/" + tag + "/" + tag);
                callback(sa);
            }
        }

        /// <summary>
        /// Coroutine form that lets ResourceManager load the atlas asynchronously and hand it to
        /// callback.
        /// </summary>
        private IEnumerator CoAtlasRequestedCallbackAB(string tag, Action<SpriteAtlas> callback) {
            yield return ResourceManager.instance.LoadAssetAsync<SpriteAtlas>("SpriteAtlas_" + tag, tag, callback);
        }

        /// <summary>
        /// The "as" cast passes null to callback when nothing is found or the asset is not a
        /// SpriteAtlas.
        /// </summary>
        private IEnumerator CoAtlasRequestedCallback(string tag, Action<SpriteAtlas> callback) {
            ResourceRequest rr = Resources.LoadAsync<SpriteAtlas>("SpriteAtlas/" + tag + "/" + tag);
            yield return rr;
            callback(rr.asset as SpriteAtlas);
        }

        /// <summary>
        /// Synchronized locks the instance for the whole call, so lines from different threads do
        /// not interleave and warningHashSet is not changed concurrently. Each line is "[Type] time
        /// message". Stack traces are added only for Error, Exception and Assert, and the flush
        /// after every entry puts each line on disk without waiting for close.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        void logMessageReceivedThreaded(string condition, string stackTrace, LogType type) {
            if (type == LogType.Warning) {
                if (warningHashSet.Contains(condition)) {
                    return;
                }
                warningHashSet.Add(condition);
            }
            if (fs != null) {
                sw.WriteLine(string.Format("[{0}] {1} {2}", type, DateTime.Now, condition));
                if (type == LogType.Error || type == LogType.Exception || type == LogType.Assert) {
                    sw.WriteLine(stackTrace);
                }
                sw.Flush();
            }
        }

        /// <summary>
        /// Reads every public static property of SystemInfo and Application by reflection;
        /// GetValue(null, null) works because they are static. Init calls this only on mobile.
        /// </summary>
        private void PrintHardware() {
            Type[] systems = new Type[] { typeof(SystemInfo), typeof(Application) };
            foreach (Type system in systems) {
                PropertyInfo[] propertyInfos = system.GetProperties();
                foreach (PropertyInfo property in propertyInfos) {
                    object value = property.GetValue(null, null);
                    Debug.Log(system.Name + " " + property.Name + "=" + value);
                }
            }
        }

        /// <summary>
        /// Reads android.os.Build.VERSION.SDK_INT through a Java class reference that the using
        /// block releases.
        /// </summary>
        public int GetAndroidAPILevel() {
            using (AndroidJavaClass version = new AndroidJavaClass("android.os.Build$VERSION")) {
                return version.GetStatic<int>("SDK_INT");
            }
        }

        /// <summary>
        /// Returns an empty string for every slot and mode, so Init's IMEI and MEID log lines show
        /// no value.
        /// </summary>
        public string GetIMEI(int slotIndex, bool isGSM) {
            return string.Empty;
        }

        /// <summary>
        /// Negative enum values are skipped. RenderTextureFormat is listed twice, once for plain
        /// support and once for blending support.
        /// </summary>
        private void CheckTextureFormat() {
            foreach (TextureFormat item in Enum.GetValues(typeof(TextureFormat))) {
                if ((int)item >= 0) {
                    Debug.Log(string.Format("SupportsTextureFormat {0}={1}", item, SystemInfo.SupportsTextureFormat(item)));
                }
            }
            foreach (RenderTextureFormat item in Enum.GetValues(typeof(RenderTextureFormat))) {
                if ((int)item >= 0) {
                    Debug.Log(string.Format("SupportsRenderTextureFormat {0}={1}", item, SystemInfo.SupportsRenderTextureFormat(item)));
                }
            }
            foreach (RenderTextureFormat item in Enum.GetValues(typeof(RenderTextureFormat))) {
                if ((int)item >= 0) {
                    Debug.Log(string.Format("SupportsBlendingOnRenderTextureFormat {0}={1}", item, SystemInfo.SupportsBlendingOnRenderTextureFormat(item)));
                }
            }
        }

        /// <summary>
        /// 初始化游戏管理器
        /// </summary>
        void Init() {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            Application.targetFrameRate = AppConst.GameFrameRate;

            // Accepts a server certificate only when the default checks reported no
            // SslPolicyErrors. This applies to ServicePointManager-based requests such as
            // GetRemoteFileSize, and the connection limit removes the per-host cap on parallel
            // connections for them.
            ServicePointManager.ServerCertificateValidationCallback =
                (object s, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors) => { return sslPolicyErrors == SslPolicyErrors.None; };
            ServicePointManager.DefaultConnectionLimit = int.MaxValue;

            // Camera.main must exist when Init runs.
            Debug.Log("GameManager.Init depthTextureMode=" + Camera.main.depthTextureMode);
            Debug.Log("GameManager.Init SupportsTextureFormat ASTC_RGBA_4x4=" + SystemInfo.SupportsTextureFormat(TextureFormat.ASTC_RGBA_4x4));
            Debug.Log("GameManager.Init SupportsTextureFormat ETC_RGB4=" + SystemInfo.SupportsTextureFormat(TextureFormat.ETC_RGB4));
            Debug.Log("GameManager.Init SupportsTextureFormat ETC2_RGBA8=" + SystemInfo.SupportsTextureFormat(TextureFormat.ETC2_RGBA8));
            Debug.Log("GameManager.Init SupportsTextureFormat PVRTC_RGBA4=" + SystemInfo.SupportsTextureFormat(TextureFormat.PVRTC_RGBA4));
            Debug.Log("GameManager.Init SupportsTextureFormat RGBA32=" + SystemInfo.SupportsTextureFormat(TextureFormat.RGBA32));
            CheckTextureFormat();
            string deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
            Debug.Log("GameManager.Init deviceUniqueIdentifier=" + deviceUniqueIdentifier);
            Debug.Log("GameManager.Init identifier=" + Application.identifier);

            Debug.Log("GameManager.Init IMEI 0=" + GetIMEI(0, true));
            Debug.Log("GameManager.Init IMEI 1=" + GetIMEI(1, true));
            Debug.Log("GameManager.Init MEID 0=" + GetIMEI(0, false));
            Debug.Log("GameManager.Init MEID 1=" + GetIMEI(1, false));
            if (Application.isMobilePlatform) {
                PrintHardware();
            }

            // Keeps the manager alive across scene loads. The persist list is empty, so the loop
            // below does nothing.
            DontDestroyOnLoad(gameObject);                                          //防止销毁自己
            string[] persistGameObjectArray = new string[] {                        // 跨场景缓存
            };
            foreach (string element in persistGameObjectArray) {
                DontDestroyOnLoad(GameObject.Find(element));
            }
            installer = GameObject.Find("Canvas/Installer");
            // Moving the installer to last sibling draws it above the other Canvas children.
            installer.transform.SetAsLastSibling();
            StartCoroutine(InstallerBegin());
        }

        /// <summary>
        /// In asset-bundle mode the ResourceManager is added and initialized before InitWorld
        /// starts, so it is ready by the later frame in which LuaClient is added.
        /// </summary>
        public void InstallerEnd() {
            if (IsLoadAB()) {
                ResourceManager rm = gameObject.AddComponent<ResourceManager>();
                rm.Init();
            }
            StartCoroutine(InitWorld());
        }

        IEnumerator InitWorld() {
            // Waits for the end of the frame before hiding the installer and starting Lua and the
            // socket layer.
            yield return new WaitForEndOfFrame();
            installer.SetActive(false);
            gameObject.AddComponent<LuaClient>();
            SocketManager.init();
        }

        void FixedUpdate() {
            SocketManager.update();
        }

        /// <summary>
        /// Looks up the global Lua function onExternalInterface, passes it the JSON text, and
        /// disposes the reference after the call.
        /// </summary>
        void onExternalInterface(string jsonStr) {
            Debug.Log("onExternalInterface:C#-->" + jsonStr);
            LuaInterface.LuaFunction function = LuaClient.GetMainState().GetFunction("onExternalInterface", true);
            function.Call(jsonStr);
            function.Dispose();
        }

        void OnDestroy() {
            // Setting the flag first stops the download callbacks from starting new requests.
            isInstallerExit = true;
            SocketManager.destroy();
        }

        /// <summary>
        /// Calls OnDestroy so the exit flag is set and sockets are closed. The writer is closed
        /// before the stream it wraps, and nulling fs makes the log handler stop writing.
        /// </summary>
        void OnApplicationQuit() {
            OnDestroy();
            Resources.UnloadUnusedAssets();
            Application.Unload();
            System.GC.Collect();
            System.GC.Collect();
            if (sw != null) {
                sw.Close();
                sw = null;
            }
            if (fs != null) {
                fs.Close();
                fs = null;
            }
        }

        /// <summary>
        /// Checks once a second while the device reports no reachability, so the installer waits
        /// here for as long as the device stays offline.
        /// </summary>
        IEnumerator CheckNetworkConnection() {
            installer.transform.Find("hint").GetComponent<Text>().text = "检查网络连接";
            Debug.Log("CheckNetworkConnection begin=" + Application.internetReachability);
            while (Application.internetReachability == NetworkReachability.NotReachable) {
                installer.transform.Find("hint").GetComponent<Text>().text = "网络连接不上";
                yield return new WaitForSeconds(1);
            }
            Debug.Log("CheckNetworkConnection end=" + Application.internetReachability);
            installer.transform.Find("hint").GetComponent<Text>().text = "网络连接正常";
        }

        /// <summary>
        /// Called once with isSuccess=false to begin, and again each time a request ends. Every
        /// failure starts a new HttpDownloader for webServer/&lt;fileName&gt; into externalStorage
        /// with this method as its end callback, so it retries with no limit until a success stores
        /// the text and sets the flag that CoDownloadFile polls.
        /// </summary>
        private void DownloadEndCallbackWithContent(bool isSuccess, string fileName, string content) {
            if (isInstallerExit) {
                return;
            }
            if (!isSuccess) {
                string downloadFilePath = externalStorage + "/";
                string url = webServer + "/";
                new HttpDownloader(url, downloadFilePath, fileName, null, DownloadEndCallbackWithContent);
            }
            else {
                isDownloadSuccess = true;
                downloadFileContent = content;
            }
        }

        /// <summary>
        /// These fields are shared, so only one CoDownloadFile may run at a time; a second one
        /// would reset them mid-download.
        /// </summary>
        private bool isDownloadSuccess;
        private string downloadFileContent;

        /// <summary>
        /// Resets the shared state, starts the first request by reporting a fake failure, then
        /// polls once per frame. callback runs on the main thread with the downloaded text.
        /// </summary>
        private IEnumerator CoDownloadFile(string fileName, Action<string> callback) {
            isDownloadSuccess = false;
            downloadFileContent = null;
            DownloadEndCallbackWithContent(false, fileName, null);
            while (!isDownloadSuccess) {
                yield return null;
            }
            callback(downloadFileContent);
        }

        IEnumerator InstallerHash() {
            // Parses the packaged files.txt. A line such as "ui.ab|<md5>|2048" gives
            // packageHash["ui.ab"] = (md5, 2048). Empty entries left by "\r\n" splitting are
            // skipped.
            yield return StartCoroutine(ReadFileInternalStorage(filesTxt, (s) => {
                string[] fileTable = ToStringArray(s);
                for (int i = 0; i < fileTable.Length; i++) {
                    if (!string.IsNullOrEmpty(fileTable[i])) {
                        string[] tokens = fileTable[i].Split('|');
                        string filename = tokens[0];
                        string md5 = tokens[1];
                        long size = long.Parse(tokens[2]);
                        packageHash[filename] = new FileHash(md5, size);
                    }
                }
            }));

            // UI更新
            InstallerProgressBar(1f * (++installerStepCounter) / installerStepCount);
            yield return null;

            // 下载dlc表
            Debug.Log("download dlc begin");
            // dlc.txt names are trimmed and blank lines ignored. Duplicates collapse in the
            // HashSet.
            yield return CoDownloadFile(dlcTxt, (content) => {
                string[] fileList = ToStringArray(content);
                for (int i = 0; i < fileList.Length; i++) {
                    string filename = fileList[i].Trim();
                    if (!string.IsNullOrEmpty(filename)) {
                        downloadHash.Add(filename);
                    }
                }
            });
            Debug.Log("download dlc end");

            // UI更新
            InstallerProgressBar(1f * (++installerStepCounter) / installerStepCount);
            yield return null;
        }

        /// <summary>
        /// Deletes only top-level files. Subfolders, including the log folder, are left untouched.
        /// </summary>
        private void ClearExternalStorage() {
            foreach (string file in Directory.GetFiles(AppConst.ExternalStorage)) {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Removes partial files carrying HttpDownloader's in-progress extension from the top level
        /// of external storage, so the comparison never treats them as complete.
        /// </summary>
        private void ClearDownloadingFile() {
            string[] filePaths = Directory.GetFiles(AppConst.ExternalStorage, "*" + HttpDownloader.downloadingFileExt);
            foreach (string filePath in filePaths) {
                Debug.Log("ClearDownloadingFile filePath=" + filePath);
                File.Delete(filePath);
            }
        }

        // 清空外部目录 外部存储版本号和内部存储版本号不同
        IEnumerator InstallerClearOldVersionDownloadFile() {
            yield return StartCoroutine(ReadFileInternalStorage(versionFileName, (allText) => {
                versionInternalStorage = allText;
            }));
            versionExternalStorage = ReadFileExternalStorage(versionFileName);

            if (!string.IsNullOrEmpty(versionInternalStorage) && !string.IsNullOrEmpty(versionExternalStorage)) {
                string internalVersionPackage = versionInternalStorage.Split('|')[0].Trim().ToLower();
                string externalVersionPackage = versionExternalStorage.Split('|')[0].Trim().ToLower();
                if (internalVersionPackage != externalVersionPackage) {
                    ClearExternalStorage();
                }
            }
        }

        IEnumerator InstallerBegin() {
            Debug.Log("InstallerBegin");
            installer.transform.Find("progress/Text").GetComponent<Text>().text = string.Empty;
            installer.transform.Find("hint").GetComponent<Text>().text = string.Empty;

            yield return StartCoroutine(CheckNetworkConnection());
            installer.transform.Find("hint").GetComponent<Text>().text = "检查版本更新中, 请您稍后...";

            // Platforms that do not upgrade skip every check and go straight to InstallerEnd.
            if (IsUpgradeAB()) {
                yield return StartCoroutine(InstallerClearOldVersionDownloadFile());
                ClearDownloadingFile();

                if (versionInternalStorage == null) {
                    installer.transform.Find("hint").GetComponent<Text>().text = "获取本地游戏框架版本失败";
                    yield break;
                }
                localVersionPackage = versionInternalStorage.Split('|')[0].Trim().ToLower();

                // ReadFile prefers the external copy written after the last completed update, so
                // localVersionAsset reflects the newest asset version actually applied.
                yield return StartCoroutine(ReadFile(versionFileName, (allText) => {
                    versionExternalStorage = allText;
                }));
                if (versionExternalStorage == null) {
                    installer.transform.Find("hint").GetComponent<Text>().text = "获取本地游戏资源版本失败";
                    yield break;
                }
                installer.transform.Find("version").GetComponent<Text>().text = "Version " + versionExternalStorage;
                Debug.Log("InstallerBegin versionInternalStorage=" + versionInternalStorage);
                Debug.Log("InstallerBegin versionExternalStorage=" + versionExternalStorage);
                string[] elements = versionExternalStorage.Split('|');
                // The version text must contain a '|' separator, otherwise index 1 does not exist.
                localVersionAsset = elements[1].Trim().ToLower();

                InstallerProgressBar(1f * (++installerStepCounter) / installerStepCount);
                yield return null;

                Debug.Log("download version begin");
                yield return StartCoroutine(CoDownloadFile(versionFileName, (content) => {
                    versionWebserver = content;
                }));
                Debug.Log("download version end");

                InstallerProgressBar(1f * (++installerStepCounter) / installerStepCount);
                yield return null;

                string[] remoteElements = versionWebserver.Split('|');
                remoteVersionPackage = remoteElements[0].Trim().ToLower();
                remoteVersionAsset = remoteElements[1].Trim().ToLower();

                Debug.Log("InstallerBegin versionWebserver=" + versionWebserver);

                yield return StartCoroutine(InstallerHash());

                // Same package and different asset means an incremental update. Same package and
                // same asset finishes at once. A different package leads to an APK download on
                // Android and a hint everywhere else.
                if (remoteVersionPackage == localVersionPackage) {
                    Debug.Log("Package Newest");
                    if (remoteVersionAsset != localVersionAsset) {
                        Debug.Log("Asset Old");
                        installer.transform.Find("hint").GetComponent<Text>().text = "开始更新游戏资源";

                        Debug.Log("download files begin");
                        // Server entries whose names resolve outside external storage are logged
                        // and left out of webserverHash, so they are never compared or downloaded.
                        yield return CoDownloadFile(filesTxt, (content) => {
                            string[] fileTable = ToStringArray(content);
                            for (int i = 0; i < fileTable.Length; i++) {
                                if (!string.IsNullOrEmpty(fileTable[i])) {
                                    string[] tokens = fileTable[i].Split('|');
                                    string filename = tokens[0];
                                    string md5 = tokens[1];
                                    long size = long.Parse(tokens[2]);
                                    if (!IsInsideExternalStorage(filename)) {
                                        Debug.Log("InstallerBegin skip filename=" + filename);
                                        continue;
                                    }
                                    webserverHash[filename] = new FileHash(md5, size);
                                }
                            }
                        });
                        Debug.Log("download files end");

                        installer.transform.Find("hint").GetComponent<Text>().text = "正在校验资源文件";
                        // Started as a separate coroutine instead of being yielded, so this loop
                        // can redraw the bar from diffMd5Counter. The queue turning non-null marks
                        // completion.
                        StartCoroutine(InstallerDiffMd5());
                        while (downloadQueue == null) {
                            InstallerProgressBar(1f * diffMd5Counter / webserverHash.Count);
                            yield return null;
                        }
                        installer.transform.Find("hint").GetComponent<Text>().text = "开始下载资源文件";
                        yield return null;

                        // InstallerDownload is skipped when every file is already current.
                        if (downloadQueue.Count > 0) {
                            yield return StartCoroutine(InstallerDownload());
                        }
                        installer.transform.Find("hint").GetComponent<Text>().text = "下载资源文件完成";
                        yield return null;
                        // The server version is written only after all downloads finish. An
                        // interrupted update therefore keeps the old asset version and repeats the
                        // comparison on the next launch.
                        File.WriteAllText(AppConst.ExternalStorage + "/" + versionFileName, versionWebserver);

                        InstallerEnd();
                    }
                    else {
                        Debug.Log("Asset Newest");
                        installer.transform.Find("hint").GetComponent<Text>().text = "本地游戏资源已更新到最新";
                        InstallerEnd();
                    }
                }
                else {
                    Debug.Log("[ERROR] Package Old");
                    if (Application.platform == RuntimePlatform.Android) {
                        yield return StartCoroutine(InstallerApk());
                    }
                    else {
                        installer.transform.Find("hint").GetComponent<Text>().text = "游戏安装包过期，请下载最新的安装包";
                    }
                }
            }
            else {
                InstallerEnd();
            }
        }

        IEnumerator InstallerApk() {
            // The APK is named "<identifier>_<remote package>.apk" and is fetched from
            // AppConst.WebServerApk.
            string fileApk = string.Format("{0}_{1}.apk", Application.identifier, remoteVersionPackage);
            Debug.Log("fileApk=" + fileApk);

            bool apkDownloadEnd = false;
            while (!apkDownloadEnd) {

                float downloadTimer = 0f;
                float downloadSpeed = 0f;
                float bytesDownloaded = 0f;

                // A HEAD request that fails returns -1, which ends the coroutine with a failure
                // hint and no retry.
                float downloadSize = GetRemoteFileSize(AppConst.WebServerApk + "/" + fileApk);
                if (downloadSize == -1) {
                    Debug.Log("InstallerApk downloadSize=" + downloadSize);
                    installer.transform.Find("hint").GetComponent<Text>().text = string.Format("APK包更新 {0} 失败", fileApk);
                    yield break;
                }

                //创建下载处理器，指定下载保存路径
                using (UnityWebRequest uwr = new UnityWebRequest(AppConst.WebServerApk + "/" + fileApk)) {
                    // The download handler gets a 64 KB buffer and the destination path in
                    // external storage.
                    uwr.downloadHandler = new DownloadHandlerV2New(new byte[1024 * 64], AppConst.ExternalStorage + "/" + fileApk);

                    //请求资源
                    uwr.SendWebRequest();

                    while (!uwr.isDone) {
                        downloadTimer += Time.deltaTime;
                        // Each frame adds the newly received bytes. Once a second or more has
                        // passed, the hint shows the average, e.g. 3.5 MB over 1.2 s shows about
                        // 2.92 MB/S, and both accumulators reset.
                        downloadSpeed += uwr.downloadedBytes - bytesDownloaded;
                        bytesDownloaded = uwr.downloadedBytes;

                        if (downloadTimer >= 1f) {
                            InstallerProgressShow("安装包", downloadSize, uwr.downloadedBytes / downloadSize, downloadSpeed / downloadTimer);
                            downloadTimer = 0f;
                            downloadSpeed = 0f;
                        }
                        yield return null;
                    }
                    // One last sample after isDone, so the bar reflects the final byte count.
                    downloadTimer += Time.deltaTime;
                    downloadSpeed += uwr.downloadedBytes - bytesDownloaded;
                    bytesDownloaded = uwr.downloadedBytes;
                    InstallerProgressShow("安装包", downloadSize, uwr.downloadedBytes / downloadSize, downloadSpeed / downloadTimer);

                    //下载结束
                    yield return uwr;
                    // On an HTTP or network error the outer loop queries the size again and
                    // restarts the whole download.
                    if (!uwr.isHttpError && !uwr.isNetworkError) {
                        //下载成功
                        apkDownloadEnd = true;
                        installer.transform.Find("hint").GetComponent<Text>().text = string.Format("APK包更新 {0} 完成", fileApk);
                    }
                    else {
                        Debug.Log("Download Apk error=" + uwr.error);
                    }
                }
            }
            installer.transform.Find("hint").GetComponent<Text>().text = "开始安装APK包";

            // The install result decides which of the two final hints is shown.
            bool isInstallApkEnd = Util.installAPK(AppConst.ExternalStorage + "/" + fileApk, true);
            if (isInstallApkEnd) {
                installer.transform.Find("hint").GetComponent<Text>().text = "安装APK包完成";
            }
            else {
                installer.transform.Find("hint").GetComponent<Text>().text = "安装APK包失败";
            }
        }

        private void InstallerProgressShow(string downloadName, float downloadSize, float downloadProgress, float downloadSpeed) {
            // Sizes are floats here and formatted with N2, so 52,428,800 bytes shows as "50.00".
            string speed = string.Format("{0}更新{1:N2}MB, 下载速度{2:N2}MB/S", downloadName, downloadSize / 1024 / 1024, downloadSpeed / 1024 / 1024);
            installer.transform.Find("hint").GetComponent<Text>().text = speed;

            installer.transform.Find("progress/Image").GetComponent<Image>().fillAmount = downloadProgress;
            installer.transform.Find("progress/Text").GetComponent<Text>().text = Math.Floor(downloadProgress * 100) + "%";
        }

        /// <summary>
        /// For each server file: a dlc file has its stale external copy deleted and is never
        /// queued. A file in external storage is queued if its MD5 differs. A file only in the
        /// package is queued if the package MD5 differs. Any other file is queued.
        /// </summary>
        IEnumerator InstallerDiffMd5() {
            Debug.Log("InstallerDiffMd5");
            List<string> requestList = new List<string>();
            float diffMd5Timer = 0;
            foreach (KeyValuePair<string, FileHash> kv in webserverHash) {
                diffMd5Counter++;

                string fileName = kv.Key;
                string fileExternalStorage = AppConst.ExternalStorage + "/" + fileName;
                // Time.deltaTime stays constant within a frame, so at 60 fps (≈0.0167) it yields
                // about once every 60 files, spreading MD5 hashing over several frames.
                diffMd5Timer += Time.deltaTime;
                if (diffMd5Timer >= 1f) {
                    diffMd5Timer = 0f;
                    yield return null;
                }
                if (IsDownloadFile(fileName)) {
                    if (File.Exists(fileExternalStorage) && md5file(fileExternalStorage) != webserverHash[fileName].md5) {
                        File.Delete(fileExternalStorage);
                    }
                    continue;
                }
                if (File.Exists(fileExternalStorage)) {
                    if (md5file(fileExternalStorage) != webserverHash[fileName].md5) {
                        requestList.Add(fileName);
                    }
                }
                else if (packageHash.ContainsKey(fileName)) {
                    if (packageHash[fileName].md5 != webserverHash[fileName].md5) {
                        requestList.Add(fileName);
                    }
                }
                else {
                    requestList.Add(fileName);
                }
            }


            for (int i = 0; i < requestList.Count; i++) {
                downloadSize += webserverHash[requestList[i]].size;
            }

            Debug.Log("downloadCount=" + requestList.Count);
            Debug.Log("downloadSize=" + Byte2MB(downloadSize));

            // Assigned last because InstallerBegin takes a non-null queue as the sign that the
            // comparison and downloadSize are complete.
            downloadQueue = new Queue<string>(requestList);
        }

        /// <summary>
        /// Resolves the name against the storage root and requires the result to start with the
        /// root plus a separator, using ordinal, case-sensitive matching. "sub/a.ab" passes, while
        /// "../x.ab" and a name that resolves to the root itself fail. Any path exception also
        /// returns false. An empty storage setting uses the current directory as root.
        /// </summary>
        private static bool IsInsideExternalStorage(string fileName) {
            try {
                string root = Path.GetFullPath(string.IsNullOrEmpty(AppConst.ExternalStorage) ? "." : AppConst.ExternalStorage)
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                string fullPath = Path.GetFullPath(root + "/" + fileName);
                return fullPath.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.Ordinal);
            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Hashes the whole file and returns 32 lowercase hex characters, two per byte via "x2".
        /// </summary>
        public static string md5file(string file) {
            FileStream fs = new FileStream(file, FileMode.Open);
            var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] fileMd5 = md5.ComputeHash(fs);
            fs.Close();

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < fileMd5.Length; i++) {
                sb.Append(fileMd5[i].ToString("x2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Only speed is used. The lock is needed because InstallerDownload resets the same sum on
        /// the main thread.
        /// </summary>
        private void DownloadProgressCallback(float progress, int speed, string fileName) {
            lock (downloadSpeedLock) {
                downloadSpeed += speed;
            }
        }

        /// <summary>
        /// Called with (false, null) to fill a download slot without counting anything. A success
        /// increments the finished count; a failure puts the name back in the queue for an
        /// unlimited retry. Either way one new request starts if the queue is not empty, so each
        /// end replaces itself and the number of active requests never grows past the seeded count.
        /// </summary>
        private void DownloadEndCallback(bool isSuccess, string fileName) {
            if (isInstallerExit) {
                return;
            }

            if (isSuccess) {
                lock (downloadFinishedCountLock) {
                    downloadFinishedCount++;
                }
            }
            else if (fileName != null) {
                lock (downloadQueue) {
                    downloadQueue.Enqueue(fileName);
                }
            }

            lock (downloadQueue) {
                if (downloadQueue.Count > 0) {
                    string fn = downloadQueue.Dequeue();

                    string downloadFilePath = externalStorage + "/";
                    // Asset files come from webServer/<ABWorld>/<name>, while the version and list
                    // files come from the web server root.
                    string url = webServer + "/" + GetABWorld() + "/";

                    new HttpDownloader(url, downloadFilePath, fn, DownloadProgressCallback, DownloadEndCallback);
                }
            }
        }

        IEnumerator InstallerDownload() {
            downloadRequestCount = downloadQueue.Count;
            // Seeds min(8, queue size) parallel requests, e.g. 3 with three files and 8 with
            // twenty.
            int threadCount = Mathf.Min(8, downloadQueue.Count);

            // 唤醒线程
            downloadFinishedCount = 0;
            for (int i = 0; i < threadCount; i++) {
                DownloadEndCallback(false, null);
            }

            downloadSpeedTimer = 0;
            // Redraws the bar every frame and the speed hint about once a second, and ends when
            // the finished count equals the request count.
            while (downloadFinishedCount <= downloadRequestCount) {
                downloadSpeedTimer += Time.deltaTime;
                if (downloadSpeedTimer >= 1f) {
                    string speed = string.Format("本次更新{0}MB, 下载速度{1}MB/S", Byte2MB(downloadSize), Byte2MB(downloadSpeed));
                    installer.transform.Find("hint").GetComponent<Text>().text = speed;

                    lock (downloadSpeedLock) {
                        downloadSpeed = 0;
                    }
                    downloadSpeedTimer = 0f;
                }
                float fillAmount = (float)downloadFinishedCount / downloadRequestCount;
                installer.transform.Find("progress/Image").GetComponent<Image>().fillAmount = fillAmount;
                installer.transform.Find("progress/Text").GetComponent<Text>().text = Math.Floor(fillAmount * 100) + "%";
                if (downloadFinishedCount == downloadRequestCount) {
                    break;
                }
                yield return null;
            }
            Debug.Log("InstallerUpdate end");
            installer.transform.Find("hint").GetComponent<Text>().text = "更新完成";
        }

        /// <summary>
        /// 获取远程要下载的文件大小
        /// </summary>
        /// <param name="url">文件的地址</param>
        /// <returns></returns>
        public long GetRemoteFileSize(string url) {
            Debug.Log("GetRemoteFileSize url=" + url);
            try {
                HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
                httpWebRequest.Method = "HEAD";
                httpWebRequest.Timeout = 10000;
                httpWebRequest.ReadWriteTimeout = 10000;
                HttpWebResponse webResponse = httpWebRequest.GetResponse() as HttpWebResponse;
                long fileSize = webResponse.ContentLength;
                Debug.Log("GetRemoteFileSize remoteFileSize=" + fileSize);
                webResponse.Close();
                httpWebRequest.Abort();
                return fileSize;
            }
            catch (Exception ex) {
                Debug.Log("message=" + ex.Message);
                return -1;
            }
        }

        IEnumerator ReadFileInternalStorage(string fileName, Action<string> callback) {
            string path = AppConst.InternalStorage + "/" + fileName;
            // On Android the path is read through UnityWebRequest, and the callback gets
            // downloadHandler.text without checking for an error. Other platforms read the file
            // directly.
            if (Application.platform == RuntimePlatform.Android) {
                UnityWebRequest www = UnityWebRequest.Get(path);
                yield return www.SendWebRequest();
                callback(www.downloadHandler.text);
                www.Dispose();
            }
            else {
                callback(File.ReadAllText(path));
            }
        }

        // 读取外部存储
        string ReadFileExternalStorage(string fileName) {
            string filePath = AppConst.ExternalStorage + "/" + fileName;
            if (File.Exists(filePath)) {
                return File.ReadAllText(filePath);
            }
            return null;
        }

        // 读取服务器文件
        IEnumerator ReadFileWebserver(string fileName, Action<string> callback) {
            // fileName is used directly as the URL, and callback receives null when the request
            // reports an error.
            UnityWebRequest www = UnityWebRequest.Get(fileName);
            yield return www.SendWebRequest();
            if (www.error == null) {
                callback(www.downloadHandler.text);
            }
            else {
                Debug.Log("ReadFileWebserver Error=" + www.error);
                callback(null);
            }
            www.Dispose();
        }

        /// <summary>
        /// Prefers the external copy and falls back to the internal one, passing the same callback
        /// through.
        /// </summary>
        IEnumerator ReadFile(string fileName, Action<string> callback) {
            string filePath = AppConst.ExternalStorage + "/" + fileName;
            if (File.Exists(filePath)) {
                string allText = ReadFileExternalStorage(fileName);
                callback(allText);
            }
            else {
                yield return ReadFileInternalStorage(fileName, callback);
            }
        }

        /// <summary>
        /// Starts ReadFile without waiting; callback runs whenever the read completes.
        /// </summary>
        void ReadFileAsync(string fileName, Action<string> callback) {
            StartCoroutine(ReadFile(fileName, callback));
        }

        string[] ToStringArray(string s) {
            // Splits on both characters separately, so "a\r\nb" yields "a", "", "b". Callers skip
            // the empty entries.
            return s.Split(new char[] { '\r', '\n' });
        }

        /// <summary>
        /// Creates the destination folder first. On Android the source is read through
        /// UnityWebRequest; elsewhere File.Copy overwrites the destination. Failures are only
        /// logged.
        /// </summary>
        IEnumerator CopyFile(string sourceFileName, string destFileName) {
            Debug.Log(string.Format("CopyFile {0} -> {1}", sourceFileName, destFileName));
            string dir = Path.GetDirectoryName(destFileName);
            if (!Directory.Exists(dir)) {
                Directory.CreateDirectory(dir);
            }
            if (Application.platform == RuntimePlatform.Android) {
                UnityWebRequest www = UnityWebRequest.Get(sourceFileName);
                yield return www.SendWebRequest();
                if (www.error == null) {
                    File.WriteAllBytes(destFileName, www.downloadHandler.data);
                }
                else {
                    Debug.Log("CopyFile Error=" + www.error);
                }
                www.Dispose();
            }
            else if (File.Exists(sourceFileName)) {
                File.Copy(sourceFileName, destFileName, true);
            }
            else {
                Debug.Log("CopyFile Error");
            }
        }
        
        void Update() {
            if (Input.GetKeyDown(KeyCode.Escape)) {
                // Escape does not quit directly; it forwards an onApplicationQuit request to Lua
                // through onExternalInterface.
                onExternalInterface("{\"callback\":\"onApplicationQuit\"}");
            }
        }

        /// <summary>
        /// Entry point for Lua. callback receives the loaded asset, or null if nothing was found at
        /// path with that type.
        /// </summary>
        public void ResourcesLoadAsync(string path, Type type, LuaFunction callback) {
            StartCoroutine(CoResourcesLoadAsync(path, type, callback));
        }

        public IEnumerator CoResourcesLoadAsync(string path, Type type, LuaFunction callback) {
            ResourceRequest rr = Resources.LoadAsync(path, type);
            yield return rr;
            callback.Call(rr.asset);
        }
    }
}
