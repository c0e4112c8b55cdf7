/*
 * Serializes chat message metadata to a Base64 string and back. Write emits the six fields in a
 * fixed order through a UTF-8 BinaryWriter, with strings length-prefixed, and Read must consume
 * them in that same order. A read failure, such as truncated data, sets errorState instead of
 * throwing.
 */
using System;
using System.IO;

public class YmCustomMessage
{
	public byte chatChannel;
	public string accountId;
	public string sendName;
	public byte vipLv;
	public string guildName;
	public string teamId;
	public bool errorState;
	public BinaryWriter bw;

	public string Write()
	{
		MemoryStream mStream = new MemoryStream();
		bw = new BinaryWriter(mStream, System.Text.Encoding.UTF8);
		bw.Write(chatChannel);
		bw.Write(accountId);
		bw.Write(sendName);
		bw.Write(vipLv);
		bw.Write(guildName);
		bw.Write(teamId);
		// Rewinding is needed because getBytes reads from the current position, which sits at the
		// end after writing.
		bw.BaseStream.Position = 0;
		return Convert.ToBase64String(getBytes());
	}

	public byte[] getBytes()
	{
		byte[] bytes = new byte[bw.BaseStream.Length];
		bw.BaseStream.Read(bytes, 0, bytes.Length);
		bw.BaseStream.Seek(0, SeekOrigin.Begin);
		return bytes;
	}

	public void Read(string data)
	{
		byte[] bytes = Convert.FromBase64String(data);
		MemoryStream mStream = new MemoryStream(bytes);
		BinaryReader br = new BinaryReader(mStream, System.Text.Encoding.UTF8);
		try
		{
			// Resetting first stops an earlier failure from sticking; on a new failure, fields
			// read before it keep their new values.
			errorState = false;
			chatChannel = br.ReadByte();
			accountId = br.ReadString();
			sendName = br.ReadString();
			vipLv = br.ReadByte();
			guildName = br.ReadString();
			teamId = br.ReadString();
		}
		catch (Exception)
		{
			errorState = true;
		}
	}
}
