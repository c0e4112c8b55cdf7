/*
 * Connects the YIMEngine instant-messaging SDK to game code through public delegate fields. The
 * Ym* methods forward calls to the IMAPI singleton. The listener methods this component implements
 * pass selected SDK events on to those delegates. YmInit must run first, because it registers this
 * object as every listener before it initializes the SDK. A voice message goes through ready,
 * stop-and-send and status steps. Received voice messages and finished downloads come back through
 * recvMsgCb and downAudioCb, while many listener methods are left empty only to satisfy the
 * interfaces.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using YIMEngine;


/// <summary>
/// loginCb, readySendAudioCb, beginSendAudioCb, sendAudioStatusCb, recvMsgCb and downAudioCb are
/// invoked without a null check, so they must be assigned before their events can arrive.
/// </summary>
public class YmChat : MonoBehaviour, LoginListen, MessageListen, ChatRoomListen, AudioPlayListen, LocationListen, DownloadListen
{
    public Action<int, string> loginCb;
    public Action logoutCb;
    public Action<int, string> enterRoomCb;
    public Action<int, UInt64> readySendAudioCb;
    public Action<YmStartSendData> beginSendAudioCb;
    public Action<int, UInt64> sendAudioStatusCb;
    public Action<UInt64, String, String, int> recvMsgCb;
    public Action<int, UInt64, String> downAudioCb;
    public Action playAudioComplete;

    public void YmInit(String appKey, String strSecrect)
    {
        IMAPI.Instance().SetLoginListen(this);
        IMAPI.Instance().SetMessageListen(this);
        IMAPI.Instance().SetChatRoomListen(this);
        IMAPI.Instance().SetAudioPlayListen(this);
        IMAPI.Instance().SetLocationListen(this);
        IMAPI.Instance().SetDownloadListen(this);
        // The server zone is fixed to China for every caller.
        IMAPI.Instance().Init(appKey, strSecrect, ServerZone.China);
    }

    public void YmLoginChat(string account, string password)
    {
        ErrorCode errCode = IMAPI.Instance().Login(account, password, "");
        // An already-logged-in session is passed to loginCb as Success, with the account given as
        // the ID. Any other error is passed on with its code; on success the engine calls OnLogin.
        if(errCode == ErrorCode.AlreadyLogin)
        {
            OnLogin(ErrorCode.Success, account);
        }
        else if(errCode != ErrorCode.Success)
        {
            OnLogin(errCode, account);
        }
    }

    public void YmEnterRoom(String roomId)
    {
        IMAPI.Instance().JoinChatRoom(roomId);
    }

    public void YmReadySendAudioMsg(string recvId, int chatType)
    {
        UInt64 requestid = 0;
        // The SDK fills requestid through the ref argument. The callback then receives that id and
        // the code synchronously, inside this call.
        ErrorCode code = IMAPI.Instance().SendAudioMessage(recvId, (ChatType)chatType, ref requestid);
        readySendAudioCb((int)code, requestid);
    }

    public void YmCancleAudioMessage() {
        // Discards the recording in progress, so nothing is sent and no send callbacks follow for
        // it.
        IMAPI.Instance().CancleAudioMessage();
    }

    public int YmBeginSendAudioMsg(string param)
    {
        // Ends the recording started by YmReadySendAudioMsg and attaches param. The immediate code
        // is returned as an int, and the send outcome arrives later through
        // OnStartSendAudioMessage and OnSendAudioMessageStatus.
        ErrorCode code = IMAPI.Instance().StopAudioMessage(param);
        return (int)code;
    }

    public int YmDownloadAudioFile(UInt64 iRequestID, string strSavePath)
    {
        // Returns only the immediate code. The finished download is reported through OnDownload,
        // which forwards it to downAudioCb.
        ErrorCode code = IMAPI.Instance().DownloadAudioFile(iRequestID, strSavePath);
        return (int)code;
    }

    public void YmStartPlayAudio(string audioPath)
    {
        IMAPI.Instance().StartPlayAudio(audioPath);
    }

    public void YmStopPlayAudio()
    {
        IMAPI.Instance().StopPlayAudio();
    }

    public void YmSetVolume(float volume)
    {
        IMAPI.Instance().SetVolume(volume);
    }

    public void YmLogout()
    {
        IMAPI.Instance().Logout();
    }

    /// <summary>
    /// Reached both from the SDK and directly from YmLoginChat, so loginCb sees one path for every
    /// login outcome.
    /// </summary>
    public void OnLogin(ErrorCode errorcode, String strYouMeID)
    {
        loginCb((int)errorcode, strYouMeID);
    }

    public void OnLogout()
    {
        if(logoutCb != null)
            logoutCb();
    }

    public void OnQueryHistoryMessage(ErrorCode errorcode, String targetID, int remain, List<HistoryMsg> messageList)
    {

    }
    
    public void OnStartSendAudioMessage(UInt64 iRequestID, ErrorCode errorcode, String strText, String strAudioPath, int iDuration)
    {
        // Packs the five SDK parameters into one object, so beginSendAudioCb needs only a single
        // argument.
        YmStartSendData message = new YmStartSendData();
        message.requestID = iRequestID;
        message.errorcode = (int)errorcode;
        message.strText = strText;
        message.strAudioPath = strAudioPath;
        message.duration = iDuration;
        beginSendAudioCb(message);
    }
        
    public void OnStopAudioSpeechStatus(ErrorCode errorcode, UInt64 iRequestID, String strDownloadURL, int iDuration, int iFileSize, String strLocalPath, String strText) 
    {
    
    }

    public void OnRecvMessage(MessageInfoBase message)
    {
        // Only voice messages reach recvMsgCb. Text and any other message types are silently
        // dropped.
        if(message.MessageType != MessageBodyType.Voice)
        {
            return;
        }
        VoiceMessage voiceMsg = (VoiceMessage)message;
        // The cast is valid only because the type check above has already passed.
        recvMsgCb(voiceMsg.RequestID, voiceMsg.Text, voiceMsg.Param, voiceMsg.Duration);
        
    }

    public void OnRecvNewMessage(ChatType chatType, String targetID)
    {

    }

    public void OnTranslateTextComplete(ErrorCode errorcode, UInt32 requestID, String text, LanguageCode destLangCode)
    {
        
    }

    public void OnDownload(ErrorCode errorcode, MessageInfoBase message, String strSavePath)
    {
        // message.RequestID tells the game which voice message the saved file at strSavePath
        // belongs to.
        downAudioCb((int)errorcode, message.RequestID, strSavePath);
    }

    public void OnDownloadByUrl(ErrorCode errorcode, String strFromUrl, String strSavePath)
    {

    }

    public void OnGetForbiddenSpeakInfo(ErrorCode errorcode, List<ForbiddenSpeakInfo> forbiddenSpeakList)
    {
        Debug.Log("OnGetForbiddenSpeakInfo:" + errorcode + "," + forbiddenSpeakList.Count);
        for (int i = 0; i < forbiddenSpeakList.Count; i++)
        {
            ForbiddenSpeakInfo info = forbiddenSpeakList[i];
            // Ban details are only logged and are not passed on to game code.
            Debug.Log("jinyan:" + info.ChannelID + "," + info.IsForbidRoom + "," + info.ReasonType + "," + info.EndTime);
        }
    }

    public void OnJoinRoom(ErrorCode errorcode, String strChatRoomID)
    {
        if(enterRoomCb != null)            
            enterRoomCb((int)errorcode, strChatRoomID);
    }

    public void OnLeaveRoom(ErrorCode errorcode, String strChatRoomID)
    {

    }

    public void OnUserJoinChatRoom(String strRoomID, String strUserID)
    {

    }
    
    public void OnUserLeaveChatRoom(String strRoomID, String strUserID)
    {

    }

    public void OnAccusationResultNotify(AccusationDealResult result, String userID, UInt32 accusationTime)
    {

    }

    // 音频监听
    public void OnPlayCompletion(ErrorCode errorcode, String path)
    {
        // Completion is signalled whatever the error code is, so playAudioComplete also fires
        // after a failed playback.
        Debug.Log("play audio done errorcode:" + errorcode);
        if(playAudioComplete != null)
            playAudioComplete();
    }

    public void OnGetMicrophoneStatus(AudioDeviceStatus status)
    {

    }

    public void OnGetContact(List<String> contactLists)
    {

    }

    public void OnGetUserInfo(ErrorCode code, String userID, IMUserInfo userInfo)
    {
        Debug.Log("OnGetUserInfo code:" + code + " userInfo: " + userInfo.ToJsonString());

    }

    public void OnQueryUserStatus(ErrorCode code, String userID, UserStatus status)
    {
        Debug.Log("OnQueryUserStatus code:" + code + " userID: " + userID + " status:" + status);
    }

    public void OnUpdateLocation(ErrorCode errorcode, GeographyLocation location)
    {

    }

    public void OnGetNearbyObjects(ErrorCode errorcode, List<RelativeLocation> neighbourList, UInt32 startDistance, UInt32 endDistance)
    {

    }

    /// <summary>
    /// A kick-off is not forwarded, so game code gets no notice from this component when the
    /// session is ended remotely.
    /// </summary>
    public void OnKickOff()
    {

    }

    public void OnSendMessageStatus(UInt64 iRequestID, ErrorCode errorcode, UInt32 sendTime, Boolean isForbidRoom, int reasonType, UInt64 forbidEndTime)
    {

    }

    public void OnSendAudioMessageStatus(UInt64 iRequestID, ErrorCode errorcode, String strText, String strAudioPath, int iDuration, UInt32 sendTime, Boolean isForbidRoom, int reasonType, UInt64 forbidEndTime)
    {
        // Only the code and request id are passed on. The recognized text, send time and room-ban
        // details are dropped.
        sendAudioStatusCb((int)errorcode, iRequestID);
    }

    public void OnQueryRoomHistoryMessageFromServer(ErrorCode errorcode, String roomID, int remain, List<MessageInfoBase> messageList)
    {
 
    }

    public void OnGetRecognizeSpeechText(UInt64 iRequestID, ErrorCode errorcode, String text)
    {
        
    }
 

    public void OnBlockUser(ErrorCode errorcode, String userID, Boolean block)
    {
 
    }

    public void OnUnBlockAllUser(ErrorCode errorcode)
    {
 
    }

    public void OnGetBlockUsers(ErrorCode errorcode, List<String> userList)
    {
 
    }

    public void OnRecordVolumeChange(float volume)
    {
 
    }

    public void OnLeaveAllRooms(ErrorCode errorcode)
    {
 
    }
    
    public void OnGetRoomMemberCount(ErrorCode errorcode, String strRoomID, UInt32 count)
    {
 
    }

    public void OnGetDistance(ErrorCode errorcode, String userID, UInt32 distance) 
    {
        
    }
}
