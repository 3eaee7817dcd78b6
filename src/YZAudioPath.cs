/*
 * Maps a MusicType value to a Resources path by using the enum's integer value as an array index.
 */
using System;
using UnityEngine;

public class YZAudioPath
{
	string[] strMusicPath = new string[]{
		"Music/hall", "Music/gameNormal", "Music/gameBetsAll",
	};

    
	public YZAudioPath() { }
	private static YZAudioPath _instance = null;
	
	private static YZAudioPath getInstance()
	{
		if (_instance == null)
		{
			_instance = new YZAudioPath();
		}
		return _instance;
	}
	
	public static string getMusicPath(MusicType kMusicType)
	{
		getInstance();
		try
		{
			// An out-of-range value is logged and gives an empty path, and playMusic treats an
			// empty path as a no-op.
			return _instance.strMusicPath[(int)kMusicType];
		}
		catch (Exception ex)
		{
			YZDebug.Log(ex.ToString());
			return string.Empty;
		}
	}
}
