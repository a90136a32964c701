/*
 * Runs the scoring side of a match. Start reads the current and highest unlocked level from
 * PlayerPrefs, fills labels with localized text from TextosIdiomas and shows the blocks-to-destroy
 * notice. Points arrive through sumaPuntoRojo and sumaPuntoAzul, which other scripts can reach
 * through the static Instance. Scores are stored in PlayerPrefs. When one side reaches the stored
 * "numBloques" count, a coroutine waits 2.5 seconds and swaps the home panel for a win or lose
 * panel, and a win may unlock the next level. The remaining public methods are button handlers
 * that toggle panels or load scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class PuntuacionController: MonoBehaviour {

    public Text textoPuntosRojo;
    public Text textoPuntosAzul;
    public Text text35;
    public Text textExit;
    public Text textWinBlue;
    public Text textWinRojo;
    public Text textoNextLevel;
    public Text textoYouWin;
    public Text textoYouLose;
    public AudioSource puntua;
    public AudioSource click;
    public GameObject panelHome;
    public GameObject panelFinPartida;
    public GameObject panelFinPartidaPerdida;
    public GameObject panel35;
    /// <summary>
    /// Set by both end-of-game coroutines so botonHome ignores presses once a match is decided;
    /// nothing here clears it, only a fresh scene load does.
    /// </summary>
    bool finPartida;
    int nivelActual;
    int nivelTotal;
    public GameObject nivel12Max;

    

    public static PuntuacionController Instance { get; set; }

    /// <summary>
    /// Unity runs Awake before any Start, so Instance is set before other scripts' Start methods
    /// read it; if several exist, the last one to wake wins.
    /// </summary>
    void Awake() {
        Instance = this;
    }

    // Use this for initialization
    void Start() {
        nivelTotal = PlayerPrefs.GetInt("nivelTotal", 1);
        nivelActual = PlayerPrefs.GetInt("nivel", 1);

        int aux;

        // Only the notice text uses this block count. In Nivel1, levels 1–7 give level+9, 8–14
        // give 2×level+2 and 15–24 give level+16, so level 10 shows 22 and any other value shows
        // 40. Other scenes show 25. The actual win threshold is read from "numBloques" instead.
        if (SceneManager.GetActiveScene().name.Equals("Nivel1"))
        {
            switch (nivelActual)
            {
                case 1:
                    aux = 10;
                    break;
                case 2:
                    aux = 11;
                    break;
                case 3:
                    aux = 12;
                    break;
                case 4:
                    aux = 13;
                    break;
                case 5:
                    aux = 14;
                    break;
                case 6:
                    aux = 15;
                    break;
                case 7:
                    aux = 16;
                    break;
                case 8:
                    aux = 18;
                    break;
                case 9:
                    aux = 20;
                    break;
                case 10:
                    aux = 22;
                    break;
                case 11:
                    aux = 24;
                    break;
                case 12:
                    aux = 26;
                    break;
                case 13:
                    aux = 28;
                    break;
                case 14:
                    aux = 30;
                    break;
                case 15:
                    aux = 31;
                    break;
                case 16:
                    aux = 32;
                    break;
                case 17:
                    aux = 33;
                    break;
                case 18:
                    aux = 34;
                    break;
                case 19:
                    aux = 35;
                    break;
                case 20:
                    aux = 36;
                    break;
                case 21:
                    aux = 37;
                    break;
                case 22:
                    aux = 38;
                    break;
                case 23:
                    aux = 39;
                    break;
                case 24:
                    aux = 40;
                    break;

                default:
                    aux = 40;
                    break;
            }
        }
        else aux = 25;
        if (nivelActual == 24) nivel12Max.SetActive(false);

        Debug.Log("El nivel total en PUNTUACION es: " + nivelTotal);
        Debug.Log("El nivel actual en PUNTUACION es: " + nivelActual);
        textoNextLevel.text = "" + (nivelActual + 1);
        // Relies on TextosIdiomas.Instance having been set in that component's Awake.
        text35.text = TextosIdiomas.Instance.getTextoAviso35() + "" + aux;
        textExit.text = TextosIdiomas.Instance.getTextoExit();
        textoYouWin.text = TextosIdiomas.Instance.getTextoYouWin();
        textoYouLose.text = TextosIdiomas.Instance.getTextoYouLose();
        panel35.SetActive(true);
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) SceneManager.LoadScene("Assets/Escenas/Splash.unity");
    }

    public void ocultaPanel35()
    {
        panel35.SetActive(false);
       
    }

    public void sumaPuntoRojo()
    {
        // The count lives in PlayerPrefs, so it carries over between calls and scene loads until
        // something else resets it.
        int aux = PlayerPrefs.GetInt("puntosRojo", 0);
        aux = aux + 1;
        
        puntua.Play();
        textoPuntosRojo.text = "" + aux;
        PlayerPrefs.SetInt("puntosRojo", aux);
        
        // Uses >=, so every point at or above the threshold starts another end coroutine. With the
        // default threshold of 1, the first point ends the match.
        if (aux >= PlayerPrefs.GetInt("numBloques",1))
        {
            StartCoroutine(mostrarPanelFin());
            textWinRojo.text = TextosIdiomas.Instance.getTextoRedWin();
            textoYouWin.text = TextosIdiomas.Instance.getTextoYouWin();
        }
    }

    public void sumaPuntoAzul()
    {
        int aux = PlayerPrefs.GetInt("puntosAzul", 0);
        aux = aux + 1;

        puntua.Play();
        textoPuntosAzul.text = "" + aux;
        PlayerPrefs.SetInt("puntosAzul", aux);

        if(aux >= PlayerPrefs.GetInt("numBloques",1))
        {
            // In the Nivel1 scene a blue point total means the player lost; in any other scene it
            // is shown as an ordinary win screen.
            if (SceneManager.GetActiveScene().name.Equals("Nivel1"))
            {
                StartCoroutine(mostrarPanelFinLose());
            }
            else
            {
                StartCoroutine(mostrarPanelFin());
            }
           
            textWinBlue.text = TextosIdiomas.Instance.getTextoBlueWin();
            textoYouLose.text = TextosIdiomas.Instance.getTextoYouLose();
        }
    }

    IEnumerator mostrarPanelFin()
    {
        finPartida = true;
        // Unlocks the next level only if it is beyond the highest reached and below 25. For
        // example, level 5 with nivelTotal 5 stores 6, but level 24 would give 25 and leaves it
        // unchanged, so nivelTotal never exceeds 24 from here. This also runs outside Nivel1,
        // using whatever "nivel" is stored.
        if (nivelActual + 1 > nivelTotal) {
            Debug.Log("se cumple el if y nivel total es: " + (nivelActual + 1));
            if (nivelActual + 1 < 25)
            {
                PlayerPrefs.SetInt("nivelTotal", nivelActual + 1);
            }
        }
        
       
        // finPartida and the unlock are written before this pause, so the home button is already
        // blocked while the last point's sound plays.
        yield return new WaitForSeconds(2.5f);
       

        panelHome.SetActive(false);
        panelFinPartida.SetActive(true);
    }

    IEnumerator mostrarPanelFinLose()
    {
        finPartida = true;

        yield return new WaitForSeconds(2.5f);

        panelHome.SetActive(false);
        panelFinPartidaPerdida.SetActive(true);
    }
    
    //Functions to manage BUTTONS
    
    public void botonHome()
    {
        // Toggles the home panel only while the match is undecided.
        if (!finPartida) {
            click.Play();
            if (panelHome.activeSelf) {
                panelHome.SetActive(false);

            }
            else {
                panelHome.SetActive(true);
            }
        }
    }

    public void okVolver() {
        click.Play();
        SceneManager.LoadScene("Assets/Escenas/Splash.unity");
    }

    public void cancelVolver() {
        click.Play();
        panelHome.SetActive(false);
    }

    public void AtrasPulsado()
    {
        click.Play();
        SceneManager.LoadScene("Assets/Escenas/Splash.unity");
    }

    public void ReiniciarPulsado()
    {
        click.Play();
        SceneManager.LoadScene("Assets/Escenas/Nivel1.unity");
    }

    public void ReiniciarNormalPulsado() {
        click.Play();
        SceneManager.LoadScene("Assets/Escenas/EscenaJuego.unity");
    }

    public void NextLevelPulsado()
    {
        // The next level is stored before the reload, and Start of the reloaded scene reads it
        // back as nivelActual.
        PlayerPrefs.SetInt("nivel", nivelActual+1);
        Debug.Log("El siguiente nivel cargado es: " + nivelActual);
        click.Play();
        SceneManager.LoadScene("Assets/Escenas/Nivel1.unity");
    }
}
