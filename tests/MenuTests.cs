/*
 * Drives the Splash menu with taps and the back key, checking the level buttons, the sound toggle
 * and quitting through PlayerPrefs, AudioListener and Host.quit; each test starts on a fresh
 * Splash, and Host.Load rebuilds it so saved values are read again.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Base
{
    [Fact]
    public void MenuUnlocksExactlyTheReachedLevels()
    {
        PlayerPrefs.SetInt("nivelTotal", 3);
        Host.Load("Splash");
        var botones = Host.Behaviours().OfType<SplashController>().Single().buttons;
        Assert.Equal(new[] { true, true, true, false }, botones.Take(4).Select(b => b.interactable));
        Assert.Equal(3, botones.Count(b => b.interactable));
    }

    [Fact]
    public void SoundToggleMutesUnmutesAndIsRemembered()
    {
        Jugador.Tap("btn_audio");
        var imagen = Obj("audio_button").GetComponent<UnityEngine.UI.Image>();
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0, PlayerPrefs.GetFloat("volume", 1));
        Assert.Equal("sound_off", imagen.overrideSprite.name);
        Jugador.Tap("btn_audio");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("sound_on", imagen.overrideSprite.name);

        Jugador.Tap("btn_audio");
        // Forced back to 1, so the 0 seen after reloading can only come from the saved volume.
        AudioListener.volume = 1;
        Host.Load("Splash");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("sound_off", Obj("audio_button").GetComponent<UnityEngine.UI.Image>().overrideSprite.name);
    }

    [Fact]
    public void LevelPanelClosesBeforeTheBackKeyQuits()
    {
        Jugador.Tap("panelNivelesPulsado");
        Assert.True(Obj("panelNiveles").activeSelf);
        Jugador.Tap("atrasPulsado");
        Assert.False(Obj("panelNiveles").activeSelf);
        Jugador.Tap("panelNivelesPulsado");
        // Escape runs five frames, but the key counts as down only in the first, so this press
        // closes the panel without quitting.
        Jugador.Escape();
        Assert.False(Obj("panelNiveles").activeSelf);
        Assert.False(Host.quit);
        Jugador.Escape();
        Assert.True(Host.quit);
    }
}
