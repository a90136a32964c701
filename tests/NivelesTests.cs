/*
 * Plays levels from Splash's level buttons, checking block targets, the clock, the computer's
 * shots and the win, lose and time-out panels; time passes only in Host.Run or in a tap's single
 * frame, at 0.02 s a frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class NivelesTests : Base
{
    [Fact]
    public void LevelSetsTargetClockAndComputerFiresOncePerShot()
    {
        Jugador.Tap("SeleccionNivel", 1);
        Assert.Equal("Nivel1", Host.sceneName);
        Assert.Equal(10, PlayerPrefs.GetInt("numBloques", 0));
        Assert.Equal("Blocks to destroy: 10", Texto("text35"));
        Assert.True(Obj("BarraTiempo").activeSelf);
        Assert.False(Obj("barraNormal").activeSelf);
        // 1.5 s is 75 frames.
        Host.Run(1.5f);
        Assert.Equal("01:18", Texto("cronometroText"));

        for (int i = 0; i < 4; i++) { Jugador.Tap("CliCkControlCanyon"); Host.Run(0.3f); }
        Assert.Single(Host.objects, o => o.name == "ball(Clone)");
        AudioSource click = Obj("click").GetComponent<AudioSource>();
        Jugador.Tap("CliCkControlCanyon");
        Host.Run(4.8f);
        for (int i = 0; i < 4; i++) Jugador.Tap("CliCkControlCanyon");
        Assert.Single(Host.objects, o => o.name == "ball(Clone)");
        Host.Run(1.2f);
        string reloj = Texto("cronometroText");
        Jugador.Tap("CliCkControlCanyon");
        Assert.Equal(3, click.plays);
        // Instantiate copies the prefab's tag, bola, so this tag must be set on the clone
        // afterwards.
        GameObject bola = Host.objects.Single(o => o.name == "ballBlue(Clone)");
        Assert.Equal("bolaInversa", bola.tag);
        Vector3 angulos = Obj("canyonAzul1").transform.eulerAngles;
        // Traced through eulerAngles: an x of 330 to 355 means the barrel points 5 to 30 degrees
        // up, and a y near 180 means its forward has negative z, towards the red castle at z -25.
        Assert.InRange(angulos.x, 330, 355);
        Assert.InRange(angulos.y, 166, 194);
        // lanzarBola sets the velocity to the unit forward times power, so this magnitude is the
        // launch power.
        Assert.InRange(bola.GetComponent<Rigidbody>().velocity.magnitude, 11.25f, 18);
        Host.Run(3);
        Assert.Single(Host.objects, o => o.name == "ballBlue(Clone)");
        Assert.Equal(reloj, Texto("cronometroText"));
        Host.Run(2);
        Jugador.Tap("CliCkControlCanyon");
        Assert.Equal(4, click.plays);

        PlayerPrefs.SetInt("nivel", 30);
        Host.Load("Nivel1");
        // 40 is every block that Castillo builds for one side.
        Assert.Equal(40, PlayerPrefs.GetInt("numBloques", 0));
        Assert.Equal("03:00", Texto("cronometroText"));
    }

    [Fact]
    public void WinningUnlocksAndOpensTheNextLevel()
    {
        PlayerPrefs.SetInt("nivelTotal", 3);
        Host.Load("Splash");
        Jugador.Tap("SeleccionNivel", 3);
        Jugador.Fall("bloqueAzul", 12);
        Assert.Equal(4, PlayerPrefs.GetInt("nivelTotal", 0));
        Host.Run(2.5f);
        Assert.True(Obj("panelFinPartida").activeSelf);
        Assert.Equal("4", Texto("textoNextLevel"));
        Jugador.Tap("NextLevelPulsado");
        Assert.Equal("Nivel1", Host.sceneName);
        Assert.Equal(13, PlayerPrefs.GetInt("numBloques", 0));

        PlayerPrefs.SetInt("nivelTotal", 24);
        PlayerPrefs.SetInt("nivel", 24);
        Host.Load("Nivel1");
        Assert.False(Obj("nivel12Max").activeSelf);
        Jugador.Fall("bloqueAzul", 40);
        Assert.Equal(24, PlayerPrefs.GetInt("nivelTotal", 0));
    }

    [Fact]
    public void LosingUnlocksNothingAndTimeOutLoses()
    {
        Jugador.Tap("SeleccionNivel", 1);
        Jugador.Fall("bloqueRojo", 10);
        Assert.Equal("You Lose!", Texto("textoYouLose"));
        Assert.Equal("Blue Win!", Texto("textWinBlue"));
        Host.Run(2.5f);
        Assert.True(Obj("panelFinPartidaPerdida").activeSelf);
        Assert.False(Obj("panelFinPartida").activeSelf);
        // With a default of 1, this check also passes when nivelTotal was never written.
        Assert.Equal(1, PlayerPrefs.GetInt("nivelTotal", 1));

        Host.Load("Nivel1");
        // 78.9 s is 3945 frames and 0.2 s is ten more, so the time-out is expected within those
        // ten frames.
        Host.Run(78.9f);
        Assert.False(Obj("panelFinTiempo").activeSelf);
        Host.Run(0.2f);
        Assert.True(Obj("panelFinTiempo").activeSelf);
        Assert.True(Obj("camExplosionRojo").activeSelf);
        // Only active objects are found, so this holds once each red block is hidden or retagged.
        Assert.Empty(GameObject.FindGameObjectsWithTag("bloqueRojo"));
    }
}
