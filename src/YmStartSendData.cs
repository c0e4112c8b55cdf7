/// <summary>
/// Holds a request ID, error code, text, audio path and duration.
/// </summary>
public class YmStartSendData
{
	public ulong requestID;
	public int errorcode;
	public string strText;
	public string strAudioPath;
	public int duration;
}
