/*
 * Plays background music and one-shot sound effects through two AudioSources held by a scene
 * singleton, loading clips by name from Resources under Sound/. Music replaces the music source's
 * clip and restarts it, while effects layer on the sound source with PlayOneShot. When Setting
 * reports sound disabled, each play still starts but that source's volume is set to zero. The mute
 * setters switch volumes between 0 and 1, and sound muting also covers NGUI's own UI sound volume.
 */
using UnityEngine;

public class AudioPlayer : MonoBehaviour
{
	public static AudioPlayer current;

public AudioSource soundPlayer;
public AudioSource musicPlayer;

protected void Awake()
{
	// Each Awake overwrites the static reference, so the most recently awakened instance serves
	// all static callers.
	current = this;
}

// Use this for initialization
void Start()
{

}

// Update is called once per frame
void Update()
{

}

public static AudioClip loadAudio(string musicName)
{
	string path = string.Format("Sound/{0}", musicName);
	AudioClip clip = Resources.Load(path) as AudioClip;
	return clip;
}

public void playMusic(string musicName, float volumn = 1.0f)
{
	if(string.IsNullOrEmpty(musicName))
	{
		return;
	}
	string path = string.Format("Sound/{0}", musicName);
	AudioClip clip = Resources.Load(path) as AudioClip;
	playMusic(clip, volumn);
}

public void playSound(string soundName, float volumn = 1.0f)
{
	if(string.IsNullOrEmpty(soundName))
	{
		return;
	}
	string path = string.Format("Sound/{0}", soundName);
	AudioClip clip = Resources.Load(path) as AudioClip;
	playSound(clip, volumn);
}

public void playMusic(AudioClip clip, float volumn = 1.0f)
{
	if(null != musicPlayer && null != clip)
	{
		musicPlayer.clip = clip;
        musicPlayer.Play();
        if(!Setting.isSoundEnable())
        {
            musicPlayer.volume = 0;
        }
    }
}

public void playSound(AudioClip clip, float volumn = 1.0f)
{
	if(null != soundPlayer && null != clip)
	{
		soundPlayer.PlayOneShot(clip, volumn);
        if (!Setting.isSoundEnable())
        {
            soundPlayer.volume = 0;
        }
    }
}

public void stopMusic()
{
	if(null != musicPlayer)
	{
		musicPlayer.Stop();
	}
}

public void stopSound()
{
	if(null != soundPlayer)
	{
		soundPlayer.Stop();
	}
}

public void stopAll()
{
	stopMusic();
	stopSound();
}

public void setMuteMusic(bool val)
{
	if(val)
	{
		musicPlayer.volume = 0;
    }
    else
    {
		// Unmuting always sets volume 1 rather than restoring an earlier level.
		musicPlayer.volume = 1;
    }
}

public void setMuteSound(bool val)
{
	if(val)
	{
		soundPlayer.volume = 0;
		NGUITools.soundVolume = 0;
	}
	else
	{
		soundPlayer.volume = 1;
		NGUITools.soundVolume = 1;
    }
	}
}
