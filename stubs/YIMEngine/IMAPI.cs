// Replacement of the voice-chat SDK and its chat server, in-process. It keeps the logged-in account,
// joined rooms, recordings and delivered voice messages, and makes the listener callbacks. The
// microphone is a device: a recording is an empty (silent) audio file of the elapsed time.
using System;
using System.Collections.Generic;
using System.IO;

namespace YIMEngine
{
    /// <summary>
    /// Simulates the voice-chat engine as a process-wide singleton. Init must store an app key
    /// before Login, and Login must set an account before rooms can be joined or a recording
    /// started. Logout clears the account, the rooms and any pending recording. A recording runs
    /// from SendAudioMessage to StopAudioMessage, which stores it under its request ID for
    /// DownloadAudioFile, while CancleAudioMessage drops it. Every listener is called synchronously
    /// inside the call that triggers it. Playback only checks that the file exists and reports
    /// completion at once.
    /// </summary>
    public enum ErrorCode { Success = 0, EngineNotInit = 1, NotLogin = 2, ParamInvalid = 3, AlreadyLogin = 4, PTTIsNotPlaying = 5, FileNotExist = 6, PTTNotStart = 7 }
    public enum ChatType { Unknow = 0, PrivateChat = 1, RoomChat = 2 }
    public enum ServerZone { China = 0 }
    public enum MessageBodyType { Unknow = 0, TXT = 1, CustomMesssage = 2, Emoji = 3, Image = 4, Voice = 5 }
    public enum LanguageCode { }
    public enum AccusationDealResult { }
    public enum AudioDeviceStatus { }
    public enum UserStatus { }

    public class HistoryMsg { }
    public class GeographyLocation { }
    public class RelativeLocation { }
    public class IMUserInfo { public string ToJsonString() { return "{}"; } }

    public class ForbiddenSpeakInfo
    {
        public string ChannelID;
        public bool IsForbidRoom;
        public int ReasonType;
        public ulong EndTime;
    }

    public class MessageInfoBase
    {
        public ulong RequestID;
        public ChatType ChatType;
        public string SenderID;
        public string RecvID;
        public MessageBodyType MessageType;
    }

    public class VoiceMessage : MessageInfoBase
    {
        public string Text;
        public string Param;
        public int Duration;
        internal string audioPath;
    }

    public interface LoginListen
    {
        void OnLogin(ErrorCode errorcode, string strYouMeID);
        void OnLogout();
    }

    public interface MessageListen
    {
        void OnStartSendAudioMessage(ulong iRequestID, ErrorCode errorcode, string strText, string strAudioPath, int iDuration);
        void OnSendAudioMessageStatus(ulong iRequestID, ErrorCode errorcode, string strText, string strAudioPath, int iDuration, uint sendTime, bool isForbidRoom, int reasonType, ulong forbidEndTime);
        void OnRecvMessage(MessageInfoBase message);
    }

    public interface ChatRoomListen
    {
        void OnJoinRoom(ErrorCode errorcode, string strChatRoomID);
    }

    public interface AudioPlayListen
    {
        void OnPlayCompletion(ErrorCode errorcode, string path);
    }

    public interface LocationListen { }

    public interface DownloadListen
    {
        void OnDownload(ErrorCode errorcode, MessageInfoBase message, string strSavePath);
    }

    public class IMAPI
    {
        static IMAPI instance;
        LoginListen loginListen;
        MessageListen messageListen;
        ChatRoomListen chatRoomListen;
        AudioPlayListen audioPlayListen;
        DownloadListen downloadListen;
        string appKey;
        string account;
        readonly HashSet<string> rooms = new HashSet<string>();
        readonly Dictionary<ulong, VoiceMessage> server = new Dictionary<ulong, VoiceMessage>();
        VoiceMessage recording;
        DateTime recordingStart;
        ulong lastRequestID;
        float volume = 1f;

        /// <summary>Where recordings are written.</summary>
        public static string audioFolder = Path.Combine(Path.GetTempPath(), "YIMEngine");

        public static IMAPI Instance() { return instance ?? (instance = new IMAPI()); }

        public void SetLoginListen(LoginListen listen) { loginListen = listen; }
        public void SetMessageListen(MessageListen listen) { messageListen = listen; }
        public void SetChatRoomListen(ChatRoomListen listen) { chatRoomListen = listen; }
        public void SetAudioPlayListen(AudioPlayListen listen) { audioPlayListen = listen; }
        public void SetLocationListen(LocationListen listen) { }
        public void SetDownloadListen(DownloadListen listen) { downloadListen = listen; }

        public ErrorCode Init(string strAppKey, string strSecrect, ServerZone serverZone)
        {
            appKey = strAppKey;
            return ErrorCode.Success;
        }

        public ErrorCode Login(string strYouMeID, string strPasswd, string strToken)
        {
            if (appKey == null) return ErrorCode.EngineNotInit;
            if (account != null) return ErrorCode.AlreadyLogin;
            account = strYouMeID;
            if (loginListen != null) loginListen.OnLogin(ErrorCode.Success, strYouMeID);
            return ErrorCode.Success;
        }

        public ErrorCode Logout()
        {
            if (account == null) return ErrorCode.NotLogin;
            account = null;
            rooms.Clear();
            recording = null;
            if (loginListen != null) loginListen.OnLogout();
            return ErrorCode.Success;
        }

        public ErrorCode JoinChatRoom(string strChatRoomID)
        {
            if (account == null) return ErrorCode.NotLogin;
            rooms.Add(strChatRoomID);
            if (chatRoomListen != null) chatRoomListen.OnJoinRoom(ErrorCode.Success, strChatRoomID);
            return ErrorCode.Success;
        }

        public ErrorCode SendAudioMessage(string strRecvID, ChatType chatType, ref ulong iRequestID)
        {
            if (account == null) return ErrorCode.NotLogin;
            iRequestID = ++lastRequestID;
            recording = new VoiceMessage { RequestID = iRequestID, ChatType = chatType, SenderID = account, RecvID = strRecvID, MessageType = MessageBodyType.Voice, Text = string.Empty };
            recordingStart = DateTime.UtcNow;
            return ErrorCode.Success;
        }

        public ErrorCode CancleAudioMessage()
        {
            if (recording == null) return ErrorCode.PTTNotStart;
            recording = null;
            return ErrorCode.Success;
        }

        /// <summary>Ends the recording, writes it, sends it and delivers it to the receiver when that is this account or a joined room.</summary>
        public ErrorCode StopAudioMessage(string strParam)
        {
            if (recording == null) return ErrorCode.PTTNotStart;
            VoiceMessage message = recording;
            recording = null;
            message.Param = strParam;
            message.Duration = (int)(DateTime.UtcNow - recordingStart).TotalSeconds;
            Directory.CreateDirectory(audioFolder);
            message.audioPath = Path.Combine(audioFolder, message.RequestID + "_" + DateTime.UtcNow.Ticks + ".wav");
            WriteSilence(message.audioPath, message.Duration);
            server[message.RequestID] = message;
            if (messageListen == null) return ErrorCode.Success;
            messageListen.OnStartSendAudioMessage(message.RequestID, ErrorCode.Success, message.Text, message.audioPath, message.Duration);
            messageListen.OnSendAudioMessageStatus(message.RequestID, ErrorCode.Success, message.Text, message.audioPath, message.Duration, (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds(), false, 0, 0);
            bool toMe = message.ChatType == ChatType.PrivateChat && message.RecvID == account;
            bool toRoom = message.ChatType == ChatType.RoomChat && rooms.Contains(message.RecvID);
            if (toMe || toRoom) messageListen.OnRecvMessage(message);
            return ErrorCode.Success;
        }

        /// <summary>A PCM WAV file of silence, 8 kHz mono 16-bit, seconds long.</summary>
        static void WriteSilence(string path, int seconds)
        {
            int dataLength = seconds * 16000;
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write("RIFF".ToCharArray()); w.Write(36 + dataLength); w.Write("WAVEfmt ".ToCharArray());
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(dataLength); w.Write(new byte[dataLength]);
            }
        }

        public ErrorCode DownloadAudioFile(ulong iRequestID, string strSavePath)
        {
            VoiceMessage message;
            if (!server.TryGetValue(iRequestID, out message)) return ErrorCode.ParamInvalid;
            File.Copy(message.audioPath, strSavePath, true);
            if (downloadListen != null) downloadListen.OnDownload(ErrorCode.Success, message, strSavePath);
            return ErrorCode.Success;
        }

        public ErrorCode StartPlayAudio(string path)
        {
            ErrorCode code = File.Exists(path) ? ErrorCode.Success : ErrorCode.FileNotExist;
            if (audioPlayListen != null) audioPlayListen.OnPlayCompletion(code, path);
            return code;
        }

        public ErrorCode StopPlayAudio() { return ErrorCode.Success; }

        public ErrorCode SetVolume(float fVolume)
        {
            volume = fVolume;
            return ErrorCode.Success;
        }
    }
}
