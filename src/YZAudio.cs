/*
 * Plays looping background music and one-shot sound effects through a single shared AudioSource.
 * All state is static. Static calls do nothing until Awake has set _instance, and playing also
 * depends on the enable flags. In PlayerPrefs the flags are stored inverted, with 0 meaning on.
 * Because GetInt returns 0 for a missing key, music and effects both start enabled on a fresh
 * install.
 */
using UnityEngine;

public class YZAudio : MonoBehaviour 
{
	static YZAudio _instance;
	static AudioSource audioSource;
	[LuaInterface.NoToLua]
	public void init()
	{

	}

	void Awake()
	{
		_instance = transform.GetComponent<YZAudio>();
		audioSource = transform.GetComponent<AudioSource>();

		if (audioSource == null)
		{
			audioSource = gameObject.AddComponent<AudioSource>();
		}

		bMusicable = PlayerPrefs.GetInt("bgSound") == 0;
		bEffectable = PlayerPrefs.GetInt("effSound") == 0;
	}

	private static bool bBetsAll = false;

	private static bool bMusicable = true;
	private static bool bEffectable = true;

	public static bool isMusicEnable()
	{
		return bMusicable;
	}

	public static bool isEffectEnable()
	{
		return bEffectable;
	}

	public static void enableEffect(bool bEffectable)
	{
		YZAudio.bEffectable = bEffectable;
		PlayerPrefs.SetInt("effSound", bEffectable ? 0 : 1);
	}

	public static void enableMusic(bool bMusicable, int nType )
	{
		// The playing state is read before the flag changes, so only real transitions stop or
		// start music.
		bool bPlaying = audioSource.isPlaying;
		YZAudio.bMusicable = bMusicable;
		PlayerPrefs.SetInt("bgSound", bMusicable ? 0 : 1);
		if ( bPlaying && !bMusicable )
		{
			audioSource.Stop();
		}
		else if ( !bPlaying && bMusicable )
		{
			// nType 0 starts the hall track, and 1 starts a game track chosen by bBetsAll; any
			// other value leaves the music off.
			if ( nType == 0 )
			{
				playMusic( MusicType.kHall );
			}
			else if ( nType == 1 )
			{
				playMusic( bBetsAll ? MusicType.kGameBetsAll : MusicType.kGameNormal);
			}
		}
	}

	public static void playMusic(string strPath)
	{
        if (string.IsNullOrEmpty(strPath))
        {
            return;
        }
        
		if ( null == _instance || !bMusicable )
		{
			return;
		}

		AudioClip audioClip = Resources.Load<AudioClip>(strPath);
		if (audioClip != null)
		{
			// Replaces any current clip and loops it until it is stopped.
			audioSource.clip = audioClip;
			audioSource.loop = true;
			audioSource.Play();
		}
	}

	public static void playMusic(MusicType kType )
	{
        string strMusicPath = YZAudioPath.getMusicPath( kType );
		playMusic(strMusicPath);
	}

	public static void playEffect(string strPath)
	{
        if (string.IsNullOrEmpty(strPath))
        {
            return;
        }
        
		if ( null == _instance || !bEffectable )
		{
			return;
		}

		AudioClip audioClip = Resources.Load<AudioClip>(strPath);
		if (audioClip != null)
		{
			// PlayOneShot layers the effect over the music without replacing the looping clip.
			audioSource.PlayOneShot(audioClip);
		}
	}
}
