/*
 * Runs the main menu. Empty-captioned buttons over the background art set the language, player
 * count and ball in PlayerPrefs, open an external page, quit, or start the game. Starting the game
 * only arms a short timer; while it runs, a loading image covers the menu and the selectors are
 * hidden, and once it passes 0.2 the JuegoBolos scene is loaded. Missing preference keys read as
 * 0, so the first run shows the first language, one player and the first ball.
 */
using UnityEngine;

public class MenuPrincipal : MonoBehaviour
{
    private float originalWidth = 400;
    private float originalHeight = 640;
    private Vector3 scale;
    public Texture2D fondoEnEs;
    public Texture2D fondoEnEn;
    public Texture2D fondoCargando;

    public Texture2D jugadores1;
    public Texture2D jugadores2;
    public Texture2D bola1;
    public Texture2D bola2;
    public Texture2D bola3;
    public Texture2D bola4;
    public GUIStyle estiloEnBlanco;

    float tiempoCargando;
    void Start()
    {
        // Time.deltaTime is scaled by timeScale. With a timeScale of 0 the loading timer below
        // would never advance, and the game scene would never load.
        Time.timeScale = 1;
    }

    void OnGUI(){
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        var svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        
        if (PlayerPrefs.GetInt("IdiomaEscogido") == 0)
        {
            GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), fondoEnEs);
        }
        else if (PlayerPrefs.GetInt("IdiomaEscogido") == 1)
        {
            GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), fondoEnEn);
        }
        if (GUI.Button(new Rect(50, 330, 300, 55), "", estiloEnBlanco))
        {
            // The value 0.1 both marks loading as started and is the base the timer grows from.
            tiempoCargando = 0.1f;
        }

        if (GUI.Button(new Rect(50, 400, 300, 55), "", estiloEnBlanco))
        {
            //Ver todos los juegos
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Estudio+Ejemplo");
        }

        if (GUI.Button(new Rect(50, 470, 300, 55), "", estiloEnBlanco))
        {
            //Salir
            Application.Quit();
        }

        //Idioma
        if (GUI.Button(new Rect(230, 535, 70, 80), "", estiloEnBlanco))
        {
            PlayerPrefs.SetInt("IdiomaEscogido", 0);
        }
        if (GUI.Button(new Rect(310, 535, 70, 80), "", estiloEnBlanco))
        {
            PlayerPrefs.SetInt("IdiomaEscogido", 1);
        }

        // The loading image is drawn on the calls before the load fires, so it is on screen when
        // the scene change starts. The load happens once the timer passes 0.2, about 0.1 seconds
        // of deltaTime after the click.
        if (tiempoCargando > 0)
        {
            GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), fondoCargando);
            tiempoCargando += Time.deltaTime;
        }
        if(tiempoCargando > 0.2f){
            Application.LoadLevel("JuegoBolos");
        }
        // The selectors are drawn only while not loading. For the player count, the chosen option
        // is drawn as a large plain image, and the other option as a small button that switches to
        // it.
        if (tiempoCargando == 0)
        {
            if(PlayerPrefs.GetInt("numeroJugadores") == 0){
                GUI.DrawTexture(new Rect(65, 185, 135, 135), jugadores1);
                if(GUI.Button(new Rect(220, 230, 80, 80), jugadores2, estiloEnBlanco)){
                    PlayerPrefs.SetInt("numeroJugadores", 1);
                }
            }
            else if(PlayerPrefs.GetInt("numeroJugadores") == 1){
                if(GUI.Button(new Rect(110, 230, 80, 80), jugadores1, estiloEnBlanco)){
                    PlayerPrefs.SetInt("numeroJugadores", 0);
                }
                GUI.DrawTexture(new Rect(210, 185, 135, 135), jugadores2);
            }

            // The chosen ball is drawn 70 units wide and a little higher, the others 60. Clicking
            // any ball stores its index, 0, 1 or 2. A stored value outside 0-2 hides all three
            // balls.
            if (PlayerPrefs.GetInt("numeroBola") == 0)
            {
                if(GUI.Button(new Rect(15, 555, 70, 70), bola1, estiloEnBlanco)){
                    PlayerPrefs.SetInt("numeroBola", 0);
                }
                else if(GUI.Button(new Rect(80, 560, 60, 60), bola2, estiloEnBlanco)){
                    PlayerPrefs.SetInt("numeroBola", 1);
                }
                else if(GUI.Button(new Rect(140, 560, 60, 60), bola3, estiloEnBlanco)){
                    PlayerPrefs.SetInt("numeroBola", 2);
                }
            }
            else if (PlayerPrefs.GetInt("numeroBola") == 1)
            {
                if (GUI.Button(new Rect(20, 560, 60, 60), bola1, estiloEnBlanco))
                {
                    PlayerPrefs.SetInt("numeroBola", 0);
                }
                else if (GUI.Button(new Rect(75, 555, 70, 70), bola2, estiloEnBlanco))
                {
                    PlayerPrefs.SetInt("numeroBola", 1);
                }
                else if (GUI.Button(new Rect(140, 560, 60, 60), bola3, estiloEnBlanco))
                {
                    PlayerPrefs.SetInt("numeroBola", 2);
                }
            }
            else if (PlayerPrefs.GetInt("numeroBola") == 2)
            {
                if (GUI.Button(new Rect(20, 560, 60, 60), bola1, estiloEnBlanco))
                {
                    PlayerPrefs.SetInt("numeroBola", 0);
                }
                else if (GUI.Button(new Rect(80, 560, 60, 60), bola2, estiloEnBlanco))
                {
                    PlayerPrefs.SetInt("numeroBola", 1);
                }
                else if (GUI.Button(new Rect(135, 555, 70, 70), bola3, estiloEnBlanco))
                {
                    PlayerPrefs.SetInt("numeroBola", 2);
                }
            }
        }
        

        GUI.matrix = svMat;
    }
}
