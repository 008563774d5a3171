using UnityEngine;

/// <summary>
/// Splash screen that moves on after TiempoEstancia seconds: to the nickname screen when no nickname
/// is stored, else to the main menu.
/// </summary>
public class ScriptLogo : MonoBehaviour
{
    float ContadorSaltar;
    public float TiempoEstancia = 2.0F;

    void Start()
    {
        //Quitar la pantalla de bloqueo
        Screen.sleepTimeout = -1;
    }

    void Update()
    {
        ContadorSaltar += Time.deltaTime;
        if (ContadorSaltar >= TiempoEstancia)
        {
            if (PlayerPrefs.GetString("NickJugador") == string.Empty)
            {
                Application.LoadLevel("MenuNick");
            }
            else
            {
                Application.LoadLevel("MenuPrincipal");
            }
        }
    }
}
