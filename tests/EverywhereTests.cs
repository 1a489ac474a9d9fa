/*
 * Checks behaviour that holds across scenes. The sound button's mute carries from the menu into a
 * level, where one audio manager keeps the same music source. Menu texts follow the LANG variable.
 * The effect switch deactivates and reactivates its object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EverywhereTests : GameTest
{
    [Fact]
    public void SoundButtonMutesAndUnmutesInAnyScene()
    {
        Play("MainMenu");
        AudioSource music = Find<AudioSource>("MusicSound");
        Find<findAudioManager>("SoundButton").mute();
        Assert.True(music.mute);
        Assert.Equal("SoundOff", Find<Image>("SoundButton").sprite.name);
        Find<MainMenuManager>("MenuManager").GotoGame("level1");
        Frames(2);
        // Two frames let the requested load run. The single-instance check shows the level kept
        // the menu's music source rather than adding a second manager.
        Assert.Same(music, audioManagerScript.audioSource);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<audioManagerScript>());
        Assert.Equal("SoundOff", Find<Image>("SoundButton").sprite.name);
        Find<findAudioManager>("SoundButton").mute();
        Assert.False(music.mute);
        Assert.Equal("SoundOn", Find<Image>("SoundButton").sprite.name);
        audioManagerScript.playCoinClickSound();
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void TextsFollowTheSystemLanguage()
    {
        string language = Environment.GetEnvironmentVariable("LANG");
        try
        {
            Environment.SetEnvironmentVariable("LANG", "pt_BR.UTF-8");
            Play("MainMenu");
            Assert.Equal("Jogar", Text("PlayText"));
            Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
            Play("MainMenu");
            Assert.Equal("Play", Text("PlayText"));
            Assert.Equal("Play", Text("TitleText"));
        }
        finally
        {
            // LANG is process-wide, so the caller's value is put back even when an assertion
            // fails.
            Environment.SetEnvironmentVariable("LANG", language);
        }
    }

    [Fact]
    public void EffectSwitchHidesOnTrueAndShowsOnFalse()
    {
        Play("MainMenu");
        var effect = Find<turnOffEffect>("ShopGlow");
        effect.LigarOuDesligar(true);
        // GameObject.Find skips inactive objects, so null here means the switch deactivated it.
        Assert.Null(Find("ShopGlow"));
        effect.LigarOuDesligar(false);
        Assert.NotNull(Find("ShopGlow"));
    }
}
