/*
 * Drives a two-player match through simulated taps, falls, hits and time steps, then checks scene
 * changes, stored scores, texts, object activity, physics values and ad counters. Every test
 * starts a match by tapping "Click1vs1". Time moves only through Host.Run, so values expected from
 * Time.time depend on the exact run steps before them. PlayerPrefs holds the shared state: tests
 * read scores from it and write "numBloques" to shorten the win target.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class PartidaTests : Base
{
    /// <summary>
    /// Four taps, each followed by 0.3 s, is the same sequence that ends with a fired ball in
    /// AimFireAndTurnChange.
    /// </summary>
    static void Disparar()
    {
        for (int i = 0; i < 4; i++) { Jugador.Tap("CliCkControlCanyon"); Host.Run(0.3f); }
    }

    [Fact]
    public void TwoPlayerStartResetsScoresAndShowsTarget()
    {
        // A nonzero red score is stored first, so reading 0 afterwards shows that starting the
        // match resets it.
        PlayerPrefs.SetInt("puntosRojo", 7);
        Jugador.Tap("Click1vs1");
        Assert.Equal("EscenaJuego", Host.sceneName);
        Assert.Equal(25, PlayerPrefs.GetInt("numBloques", 0));
        // The -1 defaults tell a stored zero apart from a missing key.
        Assert.Equal(0, PlayerPrefs.GetInt("puntosRojo", -1));
        Assert.Equal(0, PlayerPrefs.GetInt("puntosAzul", -1));
        Assert.Equal("Blocks to destroy: 25", Texto("text35"));
        Assert.Equal("RED Player", Texto("textoAvisoRojo"));
        Assert.Equal("BLUE Player", Texto("textoAvisoAzul"));
    }

    [Fact]
    public void AimFireAndTurnChange()
    {
        Jugador.Tap("Click1vs1");
        Transform canyon = Obj("canyonRojo1").transform;
        Host.Run(0.5f);
        // Expected yaw swings between -45 and 45 degrees. If Time.time were 0.5, PingPong gives
        // 25, so yaw is -20, which eulerAngles reports as 340 after adding 360 and taking mod 360.
        float yaw = Mathf.PingPong(Time.time * 50, 90) - 45;
        Assert.Equal((yaw + 360) % 360, canyon.eulerAngles.y, 1);
        Jugador.Tap("CliCkControlCanyon");
        Host.Run(0.3f);
        // After the tap the yaw stays fixed while the pitch (x) follows the same swing at the
        // current time.
        Assert.Equal((yaw + 360) % 360, canyon.eulerAngles.y, 1);
        Assert.Equal((Mathf.PingPong(Time.time * 50, 90) - 45 + 360) % 360, canyon.eulerAngles.x, 1);
        Jugador.Tap("CliCkControlCanyon");
        Host.Run(0.3f);
        // The bar moves 0 to 400 as t runs 0 to 40.
        float t = Mathf.PingPong(Time.time * 40, 40);
        Assert.Equal(t * 10, Obj("barraPoder").GetComponent<RectTransform>().anchoredPosition.x, 2);
        // Power folds at 20: t=30 gives 10 and t=12 gives 12, so it peaks in the middle of the
        // bar.
        float power = t > 20 ? 40 - t : t;

        // No Run between these taps, so Time.time and the power computed above still hold when the
        // ball is fired.
        Jugador.Tap("CliCkControlCanyon");
        Jugador.Tap("CliCkControlCanyon");
        GameObject bola = Host.objects.Single(o => o.name == "ball(Clone)");
        Assert.Equal("bola", bola.tag);
        Assert.Equal(canyon.position + canyon.forward * 1.5f, bola.transform.position);
        // Vectors are compared as strings so that rounded components match instead of exact
        // floats.
        Assert.Equal((canyon.forward * power).ToString(), bola.GetComponent<Rigidbody>().velocity.ToString());
        Assert.Equal(3, Obj("click").GetComponent<AudioSource>().plays);

        // The turn passes to blue between 4.9 and 5.1 s after the shot, and the blue notice hides
        // one second later.
        Host.Run(4.9f);
        Assert.False(Obj("camAzul").activeSelf);
        Host.Run(0.2f);
        Assert.True(Obj("camAzul").activeSelf && Obj("canyonAzul1").activeSelf && Obj("avisoAzul").activeSelf);
        Assert.False(Obj("camRojo").activeSelf || Obj("canyonRojo1").activeSelf);
        Host.Run(1);
        Assert.False(Obj("avisoAzul").activeSelf);
        Disparar();
        // Blue's shots carry a different tag from red's "bola".
        Assert.Equal("bolaInversa", Host.objects.Last(o => o.name == "ballBlue(Clone)").tag);
    }

    [Fact]
    public void FallenBlockScoresOnceAndFreezes()
    {
        Jugador.Tap("Click1vs1");
        GameObject bloque = GameObject.FindGameObjectsWithTag("bloqueRojo")[0];
        Jugador.Fall("bloqueRojo");
        // A red block hitting the ground scores for blue, not red.
        bloque.SendMessage("OnCollisionEnter", new Collision(Obj("suelo")));
        Assert.Equal(1, PlayerPrefs.GetInt("puntosAzul", 0));
        Assert.Equal(0, PlayerPrefs.GetInt("puntosRojo", 0));
        Assert.Equal("1", Texto("textoPuntosAzul"));
        // The block freezes about 2 s after scoring: still dynamic at 1.9 s, kinematic with its
        // collider off by 2.1 s.
        Host.Run(1.9f);
        Assert.False(bloque.GetComponent<Rigidbody>().isKinematic);
        Host.Run(0.2f);
        Assert.True(bloque.GetComponent<Rigidbody>().isKinematic);
        Assert.False(bloque.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void ReachingTargetWinsTheMatch()
    {
        Jugador.Tap("Click1vs1");
        // The ad counters are read through their types and are not reset here, so only their
        // change is checked.
        int mostrados = InterstitialAd.shown, destruidos = BannerView.destroyed;
        // 25 falls reach the default target stored at match start.
        Jugador.Fall("bloqueAzul", 25);
        Assert.Equal("Red Win!", Texto("textWinRojo"));
        Assert.True(Obj("camExplosionAzul").activeSelf);
        // After the win, one blue block is launched from the explosion point, and no tagged blocks
        // remain.
        GameObject lanzado = Host.objects.Last(o => o.name == "bloqueAzul");
        Assert.Equal(Obj("posExplosionAzul").transform.position, lanzado.transform.position);
        Assert.True(lanzado.GetComponent<Rigidbody>().velocity.magnitude > 0);
        Assert.Empty(GameObject.FindGameObjectsWithTag("bloqueAzul"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("bloqueRojo"));
        // The interstitial appears between 1.4 and 2.4 s, and the end panel between 2.4 and 2.6 s.
        Host.Run(1.4f);
        Assert.Equal(mostrados, InterstitialAd.shown);
        Host.Run(1);
        Assert.Equal(mostrados + 1, InterstitialAd.shown);
        Assert.Equal(destruidos + 1, BannerView.destroyed);
        Assert.False(Obj("panelFinPartida").activeSelf);
        Host.Run(0.2f);
        Assert.True(Obj("panelFinPartida").activeSelf);
    }

    [Fact]
    public void MatchMenuButtons()
    {
        Jugador.Tap("Click1vs1");
        Jugador.Tap("ocultaPanel35");
        Assert.False(Obj("panel35").activeSelf);
        // "botonHome" toggles the home panel, and "cancelVolver" closes it.
        Jugador.Tap("botonHome");
        Assert.True(Obj("panelHome").activeSelf);
        Jugador.Tap("botonHome");
        Assert.False(Obj("panelHome").activeSelf);
        Jugador.Tap("botonHome");
        Jugador.Tap("cancelVolver");
        Assert.False(Obj("panelHome").activeSelf);
        foreach (string boton in new[] { "okVolver", "AtrasPulsado", "escape" })
        {
            // The scene is reloaded each time because the previous exit left it on "Splash".
            Host.Load("EscenaJuego");
            if (boton == "escape") Jugador.Escape(); else Jugador.Tap(boton);
            Assert.Equal("Splash", Host.sceneName);
            Assert.False(Host.quit);
        }
        Host.Load("EscenaJuego");
        Jugador.Tap("ReiniciarPulsado");
        Assert.Equal("Nivel1", Host.sceneName);
        Jugador.Tap("ReiniciarNormalPulsado");
        Assert.Equal("EscenaJuego", Host.sceneName);
        // With a target of 1, one fall ends the match, and after that the home button no longer
        // opens its panel.
        PlayerPrefs.SetInt("numBloques", 1);
        Jugador.Fall("bloqueRojo");
        Jugador.Tap("botonHome");
        Assert.False(Obj("panelHome").activeSelf);
    }

    [Fact]
    public void ImpactCameraFollowsTheBallAndLandingSounds()
    {
        Jugador.Tap("Click1vs1");
        Disparar();
        GameObject bola = Host.objects.Last(o => o.name == "ball(Clone)");
        Jugador.Hit();
        GameObject cam = Obj("camChoque");
        Assert.True(cam.activeSelf);
        // The impact camera sits at a fixed offset from the ball, pitched 20 degrees, and turns
        // off after about 3 s.
        Assert.Equal((bola.transform.position + new Vector3(0, 1.879f, -2.316f)).ToString(), cam.transform.position.ToString());
        Assert.Equal(20, cam.transform.eulerAngles.x, 2);
        Assert.False(Obj("choque1").activeSelf || Obj("choque2").activeSelf || Obj("choque3").activeSelf);
        Assert.Equal(1, Obj("bolaSuelo").GetComponent<AudioSource>().plays);
        Host.Run(2.9f);
        Assert.True(cam.activeSelf);
        Host.Run(0.2f);
        Assert.False(cam.activeSelf);
    }

    [Fact]
    public void WheelsFollowOnlyTheYaw()
    {
        Jugador.Tap("Click1vs1");
        Host.Run(0.3f);
        Jugador.Tap("CliCkControlCanyon");
        Host.Run(0.3f);
        Jugador.Tap("CliCkControlCanyon");
        // The pitch is still moving here, so canyon.x is nonzero while the wheels keep only the
        // yaw.
        Host.Run(0.1f);
        Vector3 canyon = Obj("canyonRojo1").transform.eulerAngles, ruedas = Obj("ruedasRojo").transform.eulerAngles;
        Assert.NotEqual(0, canyon.x);
        Assert.Equal(new Vector3(0, canyon.y, 0).ToString(), ruedas.ToString());
    }

    [Theory]
    [InlineData("es-ES", "Bloques a destruir: 25", "Jugador ROJO", "¡Rojo Gana!")]
    [InlineData("fr-FR", "Blocks to destroy: 25", "RED Player", "Red Win!")]
    public void TextsFollowTheLanguage(string cultura, string aviso, string turno, string gana)
    {
        // The culture is set before the match starts. French gets the English texts, while the
        // block count set afterwards still lets one fall win without changing the 25 already
        // shown.
        System.Globalization.CultureInfo.CurrentUICulture = new System.Globalization.CultureInfo(cultura);
        Jugador.Tap("Click1vs1");
        PlayerPrefs.SetInt("numBloques", 1);
        Jugador.Fall("bloqueAzul");
        Assert.Equal(aviso, Texto("text35"));
        Assert.Equal(turno, Texto("textoAvisoRojo"));
        Assert.Equal(gana, Texto("textWinRojo"));
    }
}
