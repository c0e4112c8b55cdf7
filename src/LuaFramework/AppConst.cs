/*
 * Holds build-wide constants and derives platform-specific download locations. The CDN base comes
 * from the CDN_URL environment variable when it is set, otherwise from a fixed default. WebServer
 * and WebServerApk add a per-platform path to that base. The storage properties return Unity's
 * writable persistent data path and its read-only streaming assets path.
 */
using UnityEngine;

namespace LuaFramework {
    public class AppConst {
        public const int GameFrameRate = 30;                        //游戏帧频
        public const string ExtName = ".ab";                        //素材扩展名

        /// <summary>
        /// Evaluated on every access, so WebServer and WebServerApk read the variable's current
        /// value each time rather than a cached one.
        /// </summary>
        private static string cdnIPAddress { get { return System.Environment.GetEnvironmentVariable("CDN_URL") ?? "http://cdn.gameupdate.example"; } }
        private const string cdnDomainName = "http://cdn.gameupdate.example";
        private const string localAreaNetwork = "http://cdn.gameupdate.example";

        //CDN 地址
        public static string WebServer {
            get {
                if (Application.platform == RuntimePlatform.IPhonePlayer) {
                    return $"{cdnIPAddress}/t3/txc.bzcs.android.game";
                } else if (Application.platform == RuntimePlatform.Android) {
                    return $"{cdnIPAddress}/t3/txc.bzcs.android.game";
                }
                // Any platform other than iPhone and Android, including the editor, gets the
                // Windows folder.
                return $"{cdnIPAddress}/Windows";
            }
        }
        public static string WebServerApk {
            get {
                if (Application.platform == RuntimePlatform.Android) {
                    return $"{cdnIPAddress}/t3/apk";
                }
                return $"{cdnIPAddress}/apk";
            }
        }

        public static string ExternalStorage {
            get {

                return Application.persistentDataPath;
            }
        }

        public static string InternalStorage {
            get {

                return  Application.streamingAssetsPath;
            }
        }
    }
}
