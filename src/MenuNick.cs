/*
 * Asks for a nickname on a full-screen form. When the confirm button is pressed with a non-empty
 * name, it saves the name in PlayerPrefs under NickJugador and loads the main menu scene.
 */
using UnityEngine;

public class MenuNick : MonoBehaviour
{
    private float originalWidth = 400;
    private float originalHeight = 640;
    private Vector3 scale;
    public Texture2D fondoPrincipal;
    public GUIStyle estiloEnBlanco;
    public GUIStyle estiloPuntos;
    public string nickJugador;

    void OnGUI()
    {
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        var svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        
        GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), fondoPrincipal);

        // Accepts up to 25 characters. TextField returns the edited value on each call, and it has
        // to be stored back into nickJugador for typing to persist.
        nickJugador = GUI.TextField(new Rect(91, 320, 210, 40), nickJugador, 25, estiloPuntos);
        if (GUI.Button(new Rect(134, 380, 130, 43), "", estiloEnBlanco))
        {
            if (nickJugador != string.Empty)
            {
                PlayerPrefs.SetString("NickJugador", nickJugador);
                Application.LoadLevel("MenuPrincipal");
            }
        }
        GUI.matrix = svMat;
    }
}
