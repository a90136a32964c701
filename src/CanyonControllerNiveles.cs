/*
 * Runs a single-player level against a computer-controlled blue cannon. Start reads the level from
 * PlayerPrefs and picks the AI's aim spread, its minimum power, the time limit and the block
 * target. Red aims with the same estado steps as in two-player mode, but firing also sets
 * banderaLanzada. Once cambioTurno and, one second later, FaseAzul have handed the turn to blue,
 * Update fires one randomised blue shot. clickpausa locks the button from red's shot until blue's
 * reload ends, and a countdown gives blue the win when it runs out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class CanyonControllerNiveles : MonoBehaviour 
{
    /// <summary>
    /// Shot step as in two-player mode, but only red moves through it by button presses; blue's
    /// shot skips it.
    /// </summary>
    int estado;
    public GameObject ball;
    public GameObject ballBlue;
    float power;
    public GameObject barraPoder, barraTotal, barraStart;
    public GameObject camChoque;
    public GameObject choque1, choque2, choque3;
    float distance_from_canyon = 1.5f;

	public GameObject camRojo; 
	public GameObject canyonRojo1, canyonRojo2;

	public GameObject camAzul; 
	public GameObject canyonAzul1, canyonAzul2;

	/// <summary>
	/// Panel shown when the countdown runs out.
	/// </summary>
	public GameObject panelFinTiempo;
	bool turnoAzul;
    int puntosRojo;
    int puntosAzul;
    bool turnoRojo = true;
    bool ganaPartidaRojo, ganaPartidaAzul;
    public GameObject posExplosionAzul; public GameObject camExplosionAzul;
    public GameObject posExplosionRojo; public GameObject camExplosionRojo;

    /// <summary>
    /// banderaLanzada is set when red fires and is consumed by the single blue shot that follows.
    /// </summary>
    bool banderaBoom = true, banderaLanzada;

    public AudioSource Disparo;
    public AudioSource BoomCastillo;
    public AudioSource click;
    public AudioSource MusicaFondo;

    int nivelActual;
    /// <summary>
    /// Per-level AI settings: rangoX and rangoY widen blue's random pitch and yaw, fuerza is the
    /// lower bound of its power, and segundos is the time limit.
    /// </summary>
    float rangoX, rangoY, fuerza, segundos;
    public Text cronometroText;
    /// <summary>
    /// Elapsed red-turn time in seconds, accumulated in Update.
    /// </summary>
    float timer;
    public GameObject barraNormal, BarraTiempo;

    private InterstitialAd interstitial;
    private BannerView bannerView;

    public GameObject avisoRojo;
    public GameObject avisoAzul;
    public Text textoAvisoRojo;
    public Text textoAvisoAzul;

    /// <summary>
    /// Locks the shot button from the moment red fires until recargaBola runs after blue's reply.
    /// </summary>
    bool clickpausa = false;

    void Start() 
    {
        RequestInterstitial();
        RequestBanner();
        PlayerPrefs.SetInt("puntosRojo", 0);
        PlayerPrefs.SetInt("puntosAzul", 0);
        // Falls back to level 1 when no level was stored.
        nivelActual = PlayerPrefs.GetInt("nivel", 1);
        Debug.Log("El nivel actual en CANYONCONTROLLER es: " + nivelActual);
        textoAvisoAzul.text = TextosIdiomas.Instance.getTextoBlueTurn();
        textoAvisoRojo.text = TextosIdiomas.Instance.getTextoRedTurn();

        // From level 1 to 24, rangoX shrinks from 10 to 1 and the block target grows from 10 to
        // 40, so blue's aim tightens as more blocks are needed. Any level without a case, such as
        // 0 or 30, gets level 24's values.
        switch (nivelActual)
        {
            case 1:
                rangoX = 10;
                rangoY = 14;
                fuerza = 11.25f;
                segundos = 80;
                // Written to PlayerPrefs because Update reads the win target from there.
                PlayerPrefs.SetInt("numBloques", 10);
                break;
            case 2:
                rangoX = 9;
                rangoY = 13;
                fuerza = 11.5f;
                segundos = 85;
                PlayerPrefs.SetInt("numBloques", 11);
                break;
            case 3:
                rangoX = 8;
                rangoY = 12;
                fuerza = 11.75f;
                segundos = 90;
                PlayerPrefs.SetInt("numBloques", 12);
                break;
            case 4:
                rangoX = 7;
                rangoY = 11;
                fuerza = 12;
                segundos = 95;
                PlayerPrefs.SetInt("numBloques", 13);
                break;
            case 5:
                rangoX = 6;
                rangoY = 10.5f;
                fuerza = 12.25f;
                segundos = 100;
                PlayerPrefs.SetInt("numBloques", 14);
                break;
            case 6:
                rangoX = 5.5f;
                rangoY = 10.2f;
                fuerza = 12.5f;
                segundos = 110;
                PlayerPrefs.SetInt("numBloques", 15);
                break;
            case 7:
                rangoX = 5.25f;
                rangoY = 10;
                fuerza = 12.75f;
                segundos = 120;
                PlayerPrefs.SetInt("numBloques", 16);
                break;
            case 8:
                rangoX = 5f;
                rangoY = 10;
                fuerza = 13;
                segundos = 130;
                PlayerPrefs.SetInt("numBloques", 18);
                break;
            case 9:
                rangoX = 4.75f;
                rangoY = 10;
                fuerza = 13.25f;
                segundos = 140;
                PlayerPrefs.SetInt("numBloques", 20);
                break;
            case 10:
                rangoX = 4.5f;
                rangoY = 10;
                fuerza = 13.5f;
                segundos = 140;
                PlayerPrefs.SetInt("numBloques", 22);
                break;
            case 11:
                rangoX = 4.25f;
                rangoY = 10;
                fuerza = 13.75f;
                segundos = 140;
                PlayerPrefs.SetInt("numBloques", 24);
                break;
            case 12:
                rangoX = 4;
                rangoY = 10;
                fuerza = 12;
                segundos = 150;
                PlayerPrefs.SetInt("numBloques", 26);
                break;
            case 13:
                rangoX = 3.75f;
                rangoY = 10;
                fuerza = 12.25f;
                segundos = 150;
                PlayerPrefs.SetInt("numBloques", 28);
                break;
            case 14:
                rangoX = 3.5f;
                rangoY = 10;
                fuerza = 12.5f;
                segundos = 150;
                PlayerPrefs.SetInt("numBloques", 30);
                break;
            case 15:
                rangoX = 3.25f;
                rangoY = 9.8f;
                fuerza = 12.75f;
                segundos = 160;
                PlayerPrefs.SetInt("numBloques", 31);
                break;
            case 16:
                rangoX = 3;
                rangoY = 9.6f;
                fuerza = 13;
                segundos = 180;
                PlayerPrefs.SetInt("numBloques", 32);
                break;
            case 17:
                rangoX = 2.75f;
                rangoY = 9.4f;
                fuerza = 13.25f;
                segundos = 180;
                PlayerPrefs.SetInt("numBloques", 33);
                break;
            case 18:
                rangoX = 2.5f;
                rangoY = 9.2f;
                fuerza = 13.5f;
                segundos = 180;
                PlayerPrefs.SetInt("numBloques", 34);
                break;
            case 19:
                rangoX = 2.25f;
                rangoY = 9f;
                fuerza = 13.75f;
                segundos = 180;
                PlayerPrefs.SetInt("numBloques", 35);
                break;
            case 20:
                rangoX = 2f;
                rangoY = 8.8f;
                fuerza = 14;
                segundos = 180;
                PlayerPrefs.SetInt("numBloques", 36);
                break;
            case 21:
                rangoX = 1.75f;
                rangoY = 8.6f;
                fuerza = 14.25f;
                segundos = 180;
                PlayerPrefs.SetInt("numBloques", 37);
                break;
            case 22:
                rangoX = 1.5f;
                rangoY = 8.4f;
                fuerza = 14.5f;
                segundos = 180;
                PlayerPrefs.SetInt("numBloques", 38);
                break;
            case 23:
                rangoX = 1.25f;
                rangoY = 8.2f;
                fuerza = 14.75f;
                segundos = 180;
                PlayerPrefs.SetInt("numBloques", 39);
                break;
            case 24:
                rangoX = 1f;
                rangoY = 8f;
                fuerza = 15f;
                segundos = 180;
                PlayerPrefs.SetInt("numBloques", 40);
                break;
            default:
                rangoX = 1f;
                rangoY = 8f;
                fuerza = 15f;
                segundos = 180;
                PlayerPrefs.SetInt("numBloques", 40);
                break;
        }
        // Shows the timer bar and the starting time. For example, 80 seconds gives 80 / 60 = 1.33,
        // formatted as 01, and 80 % 60 = 20, so the display reads 01:20.
        if (segundos > 0)
        {
            barraNormal.SetActive(false);
            BarraTiempo.SetActive(true);
            string minutos = (segundos / 60).ToString("00");
            string segunditos = (segundos % 60).ToString("00");
            cronometroText.text = minutos + ":" + segunditos;
        }
        else
        {
            barraNormal.SetActive(true);
            BarraTiempo.SetActive(false);
        }
    }

    void Update() 
    {
        if (!ganaPartidaRojo && !ganaPartidaAzul)
        {
            puntosRojo = PlayerPrefs.GetInt("puntosRojo", 0);
            puntosAzul = PlayerPrefs.GetInt("puntosAzul", 0);
            // The win branch runs once, as in two-player mode; here the ad coroutine starts inside
            // ganaRojo and ganaAzul, so the timeout path shows the ad too.
            if (puntosRojo >= PlayerPrefs.GetInt("numBloques", 1) && banderaBoom)
            {
                banderaBoom = false;
                ganaRojo();
                ganaPartidaRojo = true;
            }
            else if (puntosAzul >= PlayerPrefs.GetInt("numBloques", 1) && banderaBoom)
            {
                banderaBoom = false;
                ganaAzul();
                ganaPartidaAzul = true;
            }
            if (turnoRojo)
            {
                if (estado == 0)
                {
                    // Red aims exactly as in two-player mode, with the yaw sweeping from -45 to 45
                    // degrees.
                    canyonRojo1.gameObject.transform.localEulerAngles = new Vector3(0, Mathf.PingPong(Time.time * 50, 90) - 45, 0);
                    camChoque.SetActive(false);
                }
                else if (estado == 1)
                {
                    canyonRojo1.gameObject.transform.localEulerAngles = new Vector3(Mathf.PingPong(Time.time * 50, 90) - 45, canyonRojo1.gameObject.transform.eulerAngles.y, 0);
                }
                else if (estado == 2)
                {
                    // Power follows a triangle from 0 up to 20 and back to 0 as t crosses the bar;
                    // for example, t = 25 gives 15.
                    float t = Mathf.PingPong(Time.time * 40, 40);
                    float posX = t * barraTotal.GetComponent<RectTransform>().rect.width / 40;
                    barraPoder.GetComponent<RectTransform>().anchoredPosition = new Vector2(barraStart.GetComponent<RectTransform>().anchoredPosition.x + posX, barraPoder.GetComponent<RectTransform>().anchoredPosition.y);
                    if (t > 20)
                    {
                        power = 20 - (t - 20);
                    }
                    else
                    {
                        power = t;
                    }
                }
                else if (estado == 3)
                {
                    // Advancing to 4 fires only once. banderaLanzada queues blue's reply, and
                    // clickpausa blocks the button until that reply has reloaded.
                    estado++;
                    choque1.SetActive(true);
                    choque2.SetActive(true);
                    choque3.SetActive(true);
                    GameObject bolaRojo = Instantiate(ball, canyonRojo1.gameObject.transform.position + (canyonRojo1.gameObject.transform.forward * distance_from_canyon), canyonRojo1.gameObject.transform.rotation);
                    bolaRojo.GetComponent<Bola>().lanzarBola(power);
                    Disparo.Play();
                    banderaLanzada = true;
                    StartCoroutine(recargaBola());
                    clickpausa = true;
                }
            }
            else
            {
                
                // Reached only after FaseAzul has cleared turnoRojo, about 6 seconds after red's
                // shot, and fires once per red shot.
                if (banderaLanzada)
                {
                    banderaLanzada = false;
                    // Pitch is drawn from -25 - rangoX/2 to -10 + rangoX/2, so level 1 (rangoX 10)
                    // gives -30 to -5 and level 24 (rangoX 1) gives -25.5 to -9.5. Yaw is 180 plus
                    // or minus rangoY, which is 166 to 194 on level 1.
                    float x = Random.Range(-25 - (rangoX / 2), -10 + (rangoX / 2));
                    float y = Random.Range(180 - rangoY, 180 + rangoY);
                    camChoque.SetActive(false);
                    canyonAzul1.gameObject.transform.localEulerAngles = new Vector3(x, y, 0);
                    choque1.SetActive(true);
                    choque2.SetActive(true);
                    choque3.SetActive(true);

                    GameObject bolaAzul = Instantiate(ballBlue, canyonAzul1.gameObject.transform.position + (canyonAzul1.gameObject.transform.forward * distance_from_canyon), canyonAzul1.gameObject.transform.rotation);
                    bolaAzul.tag = "bolaInversa";
                    // Power is random between the level's fuerza and 18, so on level 1 blue shoots
                    // with power between 11.25 and 18.
                    bolaAzul.GetComponent<Bola>().lanzarBola(Random.Range(fuerza, 18));
                    Disparo.Play();
                    StartCoroutine(recargaBola());
                    clickpausa = true;
                }
            }

            // The clock runs only while turnoRojo is true. That covers red's aiming, its 5-second
            // reload and the 1-second handover, but not blue's shot and reload.
            if (segundos > 0 && turnoRojo)
            {
                timer += Time.deltaTime;
                // cron is the time remaining; segundos 80 and timer 20.4 give 59.6, which flooring
                // shows as 00:59.
                float cron = segundos - timer;
                string minutos = Mathf.Floor(cron / 60).ToString("00");
                string segunditos = Mathf.Floor(cron % 60).ToString("00");
                cronometroText.text= minutos + ":" + segunditos;
                // Below one second the display reads 00:00, so the match ends: blue wins, red's
                // blocks are scattered, the timeout panel appears, and setting ganaPartidaAzul
                // stops Update.
                if (cron < 1)
                {
                    banderaBoom = false;
                    ganaAzul();
                    ganaPartidaAzul = true;
                    panelFinTiempo.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Each press advances red's step up to 3, but only on red's turn and only while no shot is
    /// pending or reloading.
    /// </summary>
    public void CliCkControlCanyon()
    {
        if (estado < 3 && turnoRojo && !clickpausa)
        {
            estado++;
            click.Play();
        }
        Debug.Log("Estadoooooooo:" + estado);
    }

    IEnumerator alertaRojo()
    {
        avisoRojo.SetActive(true);
        yield return new WaitForSeconds(1);
        avisoRojo.SetActive(false);
    }

    IEnumerator alertaAzul()
    {
        avisoAzul.SetActive(true);
        yield return new WaitForSeconds(1);
        avisoAzul.SetActive(false);
    }

    /// <summary>
    /// On the switch to blue, cameras and cannons swap at once, but the turn flags are left to
    /// FaseAzul one second later, so the clock keeps running through that second.
    /// </summary>
    void cambioTurno()
    {
        if (turnoAzul)
        {
            StartCoroutine(alertaRojo());
            turnoAzul = false;
            turnoRojo = true;
			camRojo.SetActive (true);
			canyonRojo1.SetActive (true);
			canyonRojo2.SetActive (true);
			camAzul.SetActive (false);
			canyonAzul1.SetActive (false);
			canyonAzul2.SetActive (false);
        } 
        else
        {
            StartCoroutine(alertaAzul());
            StartCoroutine(FaseAzul());
			camRojo.SetActive (false);
			canyonRojo1.SetActive (false);
			canyonRojo2.SetActive (false);
			camAzul.SetActive (true);
			canyonAzul1.SetActive (true);
			canyonAzul2.SetActive (true);
        }
    }


    /// <summary>
    /// The one-second delay lets the blue-turn notice appear before Update's AI branch fires.
    /// </summary>
    IEnumerator FaseAzul()
    {
        yield return new WaitForSeconds(1);
        turnoRojo = false;
        turnoAzul = true;
    }

    /// <summary>
    /// Waits 5 seconds for the shot to land before resetting the step and passing the turn.
    /// </summary>
    IEnumerator recargaBola()
    {
        yield return new WaitForSeconds(5);
        // Unlocks the button only when the turn returns to red; after red's own shot it stays locked
        // until blue has fired.
        clickpausa = turnoRojo;
        estado = 0;
        cambioTurno();
    }

    /// <summary>
    /// Same scattering as the two-player win, and it also starts the interstitial coroutine itself.
    /// </summary>
    public void ganaRojo()
    {
        GameObject[] blockAzul = GameObject.FindGameObjectsWithTag("bloqueAzul");
        GameObject[] blockRojo = GameObject.FindGameObjectsWithTag("bloqueRojo");
        camExplosionAzul.SetActive(true);
        BoomCastillo.Play();
        foreach (GameObject actual in blockAzul){
            actual.gameObject.transform.rotation = Random.rotation;
            actual.gameObject.transform.position = posExplosionAzul.transform.position;
            Rigidbody r = actual.gameObject.GetComponent<Rigidbody>();
            r.AddExplosionForce(100, actual.gameObject.transform.position, 20,3);
            actual.tag = "Untagged";

        }
        foreach (GameObject actual in blockRojo)
        {
            actual.tag = "Untagged";
        }
        StartCoroutine(muestraInter());
    }

    /// <summary>
    /// Used both when blue reaches the block target and when red's time runs out.
    /// </summary>
    public void ganaAzul()
    {
        GameObject[] blockRojo = GameObject.FindGameObjectsWithTag("bloqueRojo");
        GameObject[] blockAzul = GameObject.FindGameObjectsWithTag("bloqueAzul");
        camExplosionRojo.SetActive(true);
        BoomCastillo.Play();
        foreach (GameObject actual in blockRojo)
        {
            actual.gameObject.transform.rotation = Random.rotation;
            actual.gameObject.transform.position = posExplosionRojo.transform.position;
            Rigidbody r = actual.gameObject.GetComponent<Rigidbody>();
            r.AddExplosionForce(100, actual.gameObject.transform.position, 20, 3);
            actual.tag = "Untagged";

        }
        foreach (GameObject actual in blockAzul)
        {
            actual.tag = "Untagged";
        }
        StartCoroutine(muestraInter());
    }

    /// <summary>
    /// Frees the banner and the interstitial when this object is destroyed.
    /// </summary>
    void OnDestroy() {
        bannerView.Destroy();
        interstitial.Destroy();
    }

    /// <summary>
    /// Waits 1.5 seconds before showing the interstitial and removing the banner.
    /// </summary>
    IEnumerator muestraInter()
    {
        yield return new WaitForSeconds(1.5f);
        interstitial.Show();
        bannerView.Destroy();
    }

    /// <summary>
    /// Loads a bottom-anchored smart banner at scene start.
    /// </summary>
    private void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    /// <summary>
    /// Starts loading the interstitial at scene start so Show can be called at the end of the
    /// match.
    /// </summary>
    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        interstitial = new InterstitialAd(adUnitId);
        
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

}
