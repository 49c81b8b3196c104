/*
 * Checks the audio player the main scene provides. Music and sounds are played by name on two
 * separate sources, and unknown names play nothing. Each source, or both, can be stopped. The
 * sound preference and the two mute switches set the volume each source plays at.
 */
using UnityEngine;
using Xunit;

public class AudioTests
{
    private static AudioPlayer startPlayer()
    {
        Game.start(SceneName.main);
        return AudioPlayer.current;
    }

    /// <summary>
    /// Plays one music clip and one sound clip, waits 0.1 s, and returns the volume each source
    /// last played at, as (music, sound).
    /// </summary>
    private static (float music, float sound) heard(AudioPlayer player)
    {
        player.playMusic("UpgradeGun");
        player.playSound("HeadShot");
        Game.wait(0.1f);
        return (player.musicPlayer.played[^1].volume, player.soundPlayer.played[^1].volume);
    }

    [Fact]
    public void PlaysMusicAndSoundsByName()
    {
        AudioPlayer player = startPlayer();
        player.playMusic("UpgradeGun");
        player.playSound("HeadShot", 0.5f);
        Game.wait(0.1f);

        // With no volume given, both the music and the sound are expected to play at 1.
        Assert.Equal(new[] { ("UpgradeGun", 1f) }, player.musicPlayer.played);
        Assert.Equal(new[] { ("HeadShot", 0.5f) }, player.soundPlayer.played);
    }

    [Fact]
    public void UnknownNamesPlayNothing()
    {
        AudioPlayer player = startPlayer();
        player.playMusic("NoSuchClip");
        player.playSound("NoSuchClip");
        Game.wait(0.1f);

        Assert.Empty(player.musicPlayer.played);
        Assert.Empty(player.soundPlayer.played);
    }

    [Fact]
    public void SoundSettingOffPlaysMusicAndSoundsSilently()
    {
        AudioPlayer player = startPlayer();
        // The preference is changed after start, so the player is expected to read it at play
        // time; with it set to 0 both channels play at volume 0.
        PlayerPrefs.SetInt("soundEnable", 0);
        Assert.Equal((0f, 0f), heard(player));
    }

    [Fact]
    public void StopsMusicSoundOrBoth()
    {
        AudioPlayer player = startPlayer();
        AudioSource music = player.musicPlayer, sound = player.soundPlayer;
        player.playMusic("UpgradeGun");
        // The sound is started on its source directly instead of through playSound, so stopSound
        // is checked against whatever that source is playing.
        sound.clip = AudioPlayer.loadAudio("HeadShot");
        sound.Play();

        player.stopSound();
        Assert.Equal((true, false), (music.isPlaying, sound.isPlaying));
        sound.Play();
        player.stopMusic();
        Assert.Equal((false, true), (music.isPlaying, sound.isPlaying));
        music.Play();
        player.stopAll();
        Assert.Equal((false, false), (music.isPlaying, sound.isPlaying));
    }

    [Fact]
    public void MuteSwitchesSilenceOnlyTheirOwnChannel()
    {
        AudioPlayer player = startPlayer();
        player.setMuteMusic(true);
        Assert.Equal((0f, 1f), heard(player));
        player.setMuteMusic(false);
        player.setMuteSound(true);
        Assert.Equal((1f, 0f), heard(player));
        // Muting sounds also sets NGUI's shared sound volume to 0, and unmuting sets it back to 1.
        Assert.Equal(0, NGUITools.soundVolume);
        player.setMuteSound(false);
        Assert.Equal((1f, 1f), heard(player));
        Assert.Equal(1, NGUITools.soundVolume);
    }
}
