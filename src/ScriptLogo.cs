using UnityEngine;

/// <summary>
/// Splash screen that moves to the main menu after TiempoEstancia seconds. It goes there whether or
/// not a nickname is stored.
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
        ContadorSaltar += 1 * Time.deltaTime;
        if (ContadorSaltar >= TiempoEstancia)
        {
            if (PlayerPrefs.GetString("NickJugador") == string.Empty)
            {
                Application.LoadLevel("MenuPrincipal");
            }
            else
            {
                Application.LoadLevel("MenuPrincipal");
            }
        }
    }
}
