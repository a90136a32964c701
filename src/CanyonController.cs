/*
 * Runs a two-player, turn-based cannon duel. Each frame, Update first checks whether either side
 * has reached the block target, then drives the active side's cannon through a four-step shot
 * sequence. The field estado is the shared step counter: CliCkControlCanyon advances it from 0 to
 * 3, Update fires once at 3 and moves it to 4, and recargaBola resets it to 0 five seconds later
 * and calls cambioTurno to hand over cameras and cannons. Scores are read from PlayerPrefs; once a
 * side wins, ganaRojo or ganaAzul scatters the loser's blocks and muestraInter shows an
 * interstitial ad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class CanyonController : MonoBehaviour {
    /// <summary>
    /// Shot step: 0 swings the yaw, 1 swings the pitch, 2 oscillates the power, 3 fires, and 4
    /// waits until recargaBola resets it to 0.
    /// </summary>
    int estado;
    public GameObject ball;
    public GameObject ballBlue;
    /// <summary>
    /// Launch power fixed during step 2, always between 0 and 20, and handed to Bola.lanzarBola at
    /// step 3.
    /// </summary>
    float power;
    public GameObject barraPoder, barraTotal, barraStart;
    public GameObject camChoque;
    public GameObject choque1, choque2, choque3;
    /// <summary>
    /// Offset along the cannon's forward axis, so the ball spawns in front of the muzzle rather
    /// than at the cannon's pivot.
    /// </summary>
    float distance_from_canyon = 1.5f;

	public GameObject camRojo; 
	public GameObject canyonRojo1, canyonRojo2;

	public GameObject camAzul; 
	public GameObject canyonAzul1, canyonAzul2;
	bool turnoAzul;
    int puntosRojo;
    int puntosAzul;
    /// <summary>
    /// turnoRojo starts true and turnoAzul false, and cambioTurno always sets the two to opposite
    /// values, so exactly one side is active at a time.
    /// </summary>
    bool turnoRojo = true;
    /// <summary>
    /// Set once a side wins; Update then skips its whole body, which freezes play.
    /// </summary>
    bool ganaPartidaRojo, ganaPartidaAzul;
    public GameObject posExplosionAzul; public GameObject camExplosionAzul;
    public GameObject posExplosionRojo; public GameObject camExplosionRojo;
    /// <summary>
    /// Makes the win branch run once, so only one ganaRojo or ganaAzul call and one ad coroutine
    /// can start.
    /// </summary>
    bool banderaBoom = true;

    public RectTransform escudoRojo;
    public RectTransform escudoAzul;

    public AudioSource Disparo;
    public AudioSource BoomCastillo;
    public AudioSource click;
    public AudioSource MusicaFondo;

    private InterstitialAd interstitial;
    private BannerView bannerView;

    public GameObject avisoRojo;
    public GameObject avisoAzul;
    public Text textoAvisoRojo;
    public Text textoAvisoAzul;

    void Start () 
    {
        RequestInterstitial();
        RequestBanner();
        // Scores live in PlayerPrefs, so both are zeroed at scene start to keep a previous match's
        // points from counting.
        PlayerPrefs.SetInt ("puntosRojo",  0);
		PlayerPrefs.SetInt ("puntosAzul",  0);
        textoAvisoAzul.text = TextosIdiomas.Instance.getTextoBlueTurn();
        textoAvisoRojo.text = TextosIdiomas.Instance.getTextoRedTurn();
    }

    void Update() 
    {
        if (!ganaPartidaRojo && !ganaPartidaAzul) 
        {
            // Scores are re-read every frame because they are stored in PlayerPrefs, not held by
            // this class; numBloques defaults to 1 when it was never set.
            puntosRojo = PlayerPrefs.GetInt ("puntosRojo", 0);
            puntosAzul = PlayerPrefs.GetInt ("puntosAzul", 0);
            // Red is tested first, so if both sides reach the target on the same frame, red wins.
            if (puntosRojo >= PlayerPrefs.GetInt("numBloques", 1) && banderaBoom)
            {
            	StartCoroutine (muestraInter ());
                banderaBoom = false;
                ganaRojo ();
                ganaPartidaRojo = true;
            }
            else if (puntosAzul >= PlayerPrefs.GetInt("numBloques", 1) && banderaBoom)
            {
            	StartCoroutine (muestraInter ());
                banderaBoom = false;
                ganaAzul ();
                ganaPartidaAzul = true;
            }
            if (turnoRojo) 
            {
                if (estado == 0)
                {
                    // PingPong(Time.time * 50, 90) runs from 0 to 90 and back, so subtracting 45
                    // sweeps the yaw between -45 and 45 degrees, one way every 1.8 seconds; the
                    // click freezes whatever angle is showing.
                    canyonRojo1.gameObject.transform.localEulerAngles = new Vector3(0, Mathf.PingPong(Time.time * 50, 90) - 45, 0);
                    camChoque.SetActive(false);
                }
                else if (estado == 1)
                {
                    // The pitch sweeps the same -45 to 45 range, while the yaw chosen in step 0 is
                    // read back and kept.
                    canyonRojo1.gameObject.transform.localEulerAngles = new Vector3(Mathf.PingPong(Time.time * 50, 90) - 45, canyonRojo1.gameObject.transform.eulerAngles.y, 0);
                }
                else if (estado == 2)
                {
                    // t runs from 0 to 40 and back, and posX maps it across the full bar width.
                    // Power rises with t to 20 at the midpoint and then falls, so t = 30 puts the
                    // marker three quarters along with power 10.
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
                    // Moving to step 4 at once makes the shot fire on a single frame; the step
                    // stays at 4 until recargaBola resets it.
                    estado++;
                    choque1.SetActive(true);
                    choque2.SetActive(true);
                    choque3.SetActive(true);
                    GameObject bolaRojo = Instantiate(ball, canyonRojo1.gameObject.transform.position + (canyonRojo1.gameObject.transform.forward * distance_from_canyon), canyonRojo1.gameObject.transform.rotation);
                    bolaRojo.GetComponent<Bola>().lanzarBola(power);
                    Disparo.Play();
                    StartCoroutine(recargaBola());
                }
            }
            else
            {
                if (estado == 0)
                {
                    // Blue faces the other way, so 180 is added and its yaw sweeps from 135 to 225
                    // degrees.
                    canyonAzul1.gameObject.transform.localEulerAngles = new Vector3(0, Mathf.PingPong(Time.time * 50, 90) - 45 + 180, 0);
                    camChoque.SetActive(false);
                }
                else if (estado == 1)
                {
                    canyonAzul1.gameObject.transform.localEulerAngles = new Vector3(Mathf.PingPong(Time.time * 50, 90) - 45, canyonAzul1.gameObject.transform.eulerAngles.y, 0);
                }
                else if (estado == 2)
                {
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
                    estado++;
                    choque1.SetActive(true);
                    choque2.SetActive(true);
                    choque3.SetActive(true);

                    GameObject bolaAzul = Instantiate(ballBlue, canyonAzul1.gameObject.transform.position + (canyonAzul1.gameObject.transform.forward * distance_from_canyon), canyonAzul1.gameObject.transform.rotation);
                    // The bolaInversa tag marks blue's ball; ChoqueConBola plays its landing sound
                    // for this tag as well as for bola.
                    bolaAzul.tag = "bolaInversa";
                    bolaAzul.GetComponent<Bola>().lanzarBola(power);
                    Disparo.Play();
                    StartCoroutine(recargaBola());
                }
            }
        }

    }

    /// <summary>
    /// Bound to the shot button. Each press advances one step and stops at 3, so presses during the
    /// 5-second reload leave estado at 4.
    /// </summary>
    public void CliCkControlCanyon()
    {
        if (estado < 3)
        {
            estado++;
            click.Play();
        }
        
    }

    /// <summary>
    /// Shows the red-turn notice for one second.
    /// </summary>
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
    /// Hands play to the other side by flipping both turn flags and swapping which camera and
    /// cannon pair is active; the notice shown belongs to the side whose turn begins.
    /// </summary>
    void cambioTurno()
    {
        if (turnoAzul)
        {
            StartCoroutine(alertaRojo());
            turnoAzul = false;
            turnoRojo = true;
            Debug.Log("Cambio de turno a Rojo");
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
            turnoRojo = false;
            turnoAzul = true;
            Debug.Log("Cambio de turno a Azul");
			camRojo.SetActive (false);
			canyonRojo1.SetActive (false);
			canyonRojo2.SetActive (false);
			camAzul.SetActive (true);
			canyonAzul1.SetActive (true);
			canyonAzul2.SetActive (true);
        }
    }

    /// <summary>
    /// Waits 5 seconds after a shot so the ball can land before aiming restarts for the next side.
    /// </summary>
    IEnumerator recargaBola()
    {
        yield return new WaitForSeconds(5);
        estado = 0;
        cambioTurno();
    }

    /// <summary>
    /// Ends the match in red's favour. Every block still tagged bloqueAzul is moved to the
    /// explosion point with a random rotation and pushed by an explosion of force 100, radius 20
    /// and upward modifier 3. Blocks of both colours are then untagged, so PiezaController no
    /// longer scores them when they land.
    /// </summary>
    public void ganaRojo()
    {
        GameObject[] blockAzul = GameObject.FindGameObjectsWithTag("bloqueAzul");
        GameObject[] blockRojo = GameObject.FindGameObjectsWithTag("bloqueRojo");
        camExplosionAzul.SetActive(true);
        BoomCastillo.Play();
        foreach (GameObject actual in blockAzul)
        {
            actual.gameObject.transform.rotation = Random.rotation;
            actual.gameObject.transform.position = posExplosionAzul.transform.position;
            Rigidbody r = actual.gameObject.GetComponent<Rigidbody>();
            r.AddExplosionForce(100, actual.gameObject.transform.position, 20, 3);
            actual.tag = "Untagged";
        }
        foreach (GameObject actual in blockRojo)
        {
            actual.tag = "Untagged";
        }
    }

    /// <summary>
    /// Mirror of ganaRojo: it scatters red's blocks at posExplosionRojo and shows the red-side
    /// explosion camera.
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
    }

    /// <summary>
    /// The 1.5-second delay lets the explosion play before the interstitial covers the screen; the
    /// banner is removed once the ad is shown.
    /// </summary>
    IEnumerator muestraInter()
    {
        yield return new WaitForSeconds(1.5f);
        interstitial.Show();
        bannerView.Destroy();
    }

    /// <summary>
    /// Releases both ad objects when this controller is destroyed.
    /// </summary>
    void OnDestroy()
    {
        bannerView.Destroy();
        interstitial.Destroy();
    }

    /// <summary>
    /// Loads a smart banner anchored to the bottom of the screen at scene start.
    /// </summary>
    private void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    /// <summary>
    /// Starts loading the interstitial at scene start, well before muestraInter calls Show.
    /// </summary>
    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        interstitial = new InterstitialAd(adUnitId);

        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }
}
