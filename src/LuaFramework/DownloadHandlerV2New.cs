/*
 * Streams a UnityWebRequest body into a file: the constructor creates or truncates the file, each
 * received chunk is written to it, and completion or Dispose closes it; the buffer goes to the
 * base class as its preallocated receive buffer.
 */
using System.IO;
using UnityEngine.Networking;

namespace LuaFramework {
    /// <summary>
    /// Writes what the request receives straight into its file.
    /// </summary>
    public class DownloadHandlerV2New : DownloadHandlerScript {
        private FileStream fs;

        public DownloadHandlerV2New(byte[] buffer, string filePath) : base(buffer) {
            fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);
        }

        protected override bool ReceiveData(byte[] data, int dataLength) {
            fs.Write(data, 0, dataLength);
            return true;
        }

        protected override void CompleteContent() {
            fs.Close();
        }

        public override void Dispose() {
            fs.Close();
        }
    }
}
