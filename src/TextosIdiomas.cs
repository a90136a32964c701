/*
 * Holds the localized UI strings. Awake picks Spanish texts when the system language is Spanish
 * and English texts otherwise, then publishes the component through the static Instance. The
 * getters simply return the chosen strings. Callers such as PuntuacionController.Start read
 * Instance, so this component must have woken in the scene before they run.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextosIdiomas : MonoBehaviour { 

    int numBloques;
    public static TextosIdiomas Instance { get; set; }
    string textoExit;
    string textoRedWin;
    string textoBlueWin;
    string textoAviso35;
    string textoYouWin;
    string textoYouLose;
    string textoRedTurn;
    string textoBlueTurn;

    public string getTextoExit() {
        return textoExit;
    }

    public string getTextoRedWin() {
        return textoRedWin;
    }

    public string getTextoBlueWin() {
        return textoBlueWin;
    }

    public string getTextoAviso35() {
        return textoAviso35;
    }

    public string getTextoYouWin() {
        return textoYouWin;
    }

    public string getTextoYouLose()
    {
        return textoYouLose;
    }

    public string getTextoRedTurn() {
        return textoRedTurn;
    }

    public string getTextoBlueTurn() {
        return textoBlueTurn;
    }

    void Awake() {
        
        // Only Spanish is detected. The English branch and the fallback assign identical strings,
        // so any other language, such as French, gets English.
        if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            textoExit = "¿Desea salir?";
            textoRedWin = "¡Rojo Gana!";
            textoBlueWin = "¡Azul Gana!";
            textoAviso35 = "Bloques a destruir: ";
            textoYouWin = "¡Has Ganado!";
            textoYouLose = "¡Has Perdido!";
            textoRedTurn = "Jugador ROJO";
            textoBlueTurn = "Jugador AZUL";
        }
        else if (Application.systemLanguage == SystemLanguage.English)
        {
            textoExit = "Do you want to Exit?";
            textoRedWin = "Red Win!";
            textoBlueWin = "Blue Win!";
            textoAviso35 = "Blocks to destroy: ";
            textoYouWin = "You Win!";
            textoYouLose = "You Lose!";
            textoRedTurn = "RED Player";
            textoBlueTurn = "BLUE Player";
        }
        else
        {
            textoExit = "Do you want to Exit?";
            textoRedWin = "Red Win!";
            textoBlueWin = "Blue Win!";
            textoAviso35 = "Blocks to destroy: ";
            textoYouWin = "You Win!";
            textoYouLose = "You Lose!";
            textoRedTurn = "RED Player";
            textoBlueTurn = "BLUE Player";
        }
        // Instance is assigned after every string is filled, so readers never see it with unset
        // texts; a second instance would replace the first.
        Instance = this;
    }
}
