/*
 * Runs the title screen. Start restores a saved mute state and enables as many level buttons as
 * the stored "nivelTotal". The button handlers write choices to PlayerPrefs before loading game
 * scenes: "numBloques" from Click1vs1, "nivel" from SeleccionNivel, and "volume" from the mute
 * toggle. Escape closes the level panel if it is open, and otherwise quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashController : MonoBehaviour { 
    public AudioSource click;
    public Button audio_button;
    int nivelTotal;
    public Button[] buttons;
    float currentOpacity;
    Sprite mySprite;
    public GameObject panelNiveles;

	// Use this for initialization
	void Start () {

        // Only an exact saved 0 restores mute; the default of 1 keeps sound on.
        if (PlayerPrefs.GetFloat("volume", 1f)==0) {
            AudioListener.volume = 0;
            Sprite mySprite = Resources.Load<Sprite>("sound_off");
            audio_button.image.overrideSprite = mySprite;
        }

        nivelTotal = PlayerPrefs.GetInt("nivelTotal", 1);
        // buttons must hold at least nivelTotal entries. With the default of 1 only the first is
        // enabled, and buttons are only ever enabled here, never disabled.
        for (int i = 0;i < nivelTotal;i++) {
            buttons[i].interactable = true;
        }
        Debug.Log("El nivel total en SPLASH es: " + nivelTotal);
	}

   

    // Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (panelNiveles.activeSelf)
            {
                click.Play();
                panelNiveles.SetActive(false);
            }
            else Application.Quit();
        }
	}

    //Functions to manage BUTTONS

    public void Click1vs1() {
        click.Play();
        // 25 becomes the score either player must reach in the match scene.
        PlayerPrefs.SetInt("numBloques", 25);
        SceneManager.LoadScene("Assets/Escenas/EscenaJuego.unity");
    }

    public void SeleccionNivel(int niv)  {
        click.Play();
        Debug.Log("El nivel seleccionado en SPLASH es: " + niv);
        PlayerPrefs.SetInt("nivel", niv);
        SceneManager.LoadScene("Assets/Escenas/Nivel1.unity");
    }

    public void btn_audio() {
        // Volume flips between exactly 0 and 1. The click sound plays only in the unmuting branch.
        // The new value is saved so Start can restore it.
        if (AudioListener.volume == 0) {
            click.Play();
            AudioListener.volume = 1;
            audio_button.image.overrideSprite= Resources.Load<Sprite>("sound_on");
        }
        else {
            AudioListener.volume = 0;
            Sprite mySprite = Resources.Load<Sprite>("sound_off");
            audio_button.image.overrideSprite = mySprite;
        }
        PlayerPrefs.SetFloat("volume", AudioListener.volume);
    }

    public void atrasPulsado() {
        click.Play();
        panelNiveles.SetActive(false);
    }

    public void panelNivelesPulsado()
    {
        click.Play();
        panelNiveles.SetActive(true);
    }
}
