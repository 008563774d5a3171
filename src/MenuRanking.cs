/*
 * Shows a ten-row online ranking and the locally stored best score, laid out in a 320 by 480
 * virtual space. A coroutine downloads text of dash-separated name and score pairs, fills the
 * nombre and puntuacion arrays, and sets the status line to Cargando, Error or Actualizado. OnGUI
 * redraws from those arrays on every call. Two buttons switch between the daily and monthly lists,
 * and another returns to the main menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MenuRanking : MonoBehaviour
{
    private float originalWidth = 320;
    private float originalHeight = 480;
    private Vector3 scale;
    public Texture2D fondoPrincipal;
    public GUIStyle estiloPuntos;
    public GUIStyle estiloPuntos2;
    public GUIStyle estiloPuntosGrandes;
    public GUIStyle estiloEnBlanco;
    public string textoEstadisticasDiarias;
    /// <summary>
    /// Eleven slots with index 0 unused: rows 1 to 10 hold the ten ranked entries that OnGUI
    /// prints.
    /// </summary>
    public string[] estadisticasDiarias = new string[11];
    public string[] nombre = new string[11];
    public string[] puntuacion = new string[11];
    string textoEstado = "Cargando";

    void Start()
    {
        StartCoroutine(RecogerPuntuacionDiaria());
        Screen.sleepTimeout = -1;
    }

    void OnGUI()
    {
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        var svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

        GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), fondoPrincipal);

        if (GUI.Button(new Rect(200, 370, 85, 30), "", estiloEnBlanco))
        {
            Application.LoadLevel("MenuPrincipal");
        }

        if (GUI.Button(new Rect(50, 133, 110, 40), "", estiloEnBlanco))
        {
            // The arrays keep their old rows until the new request finishes and overwrites them;
            // a request still running for the other period is stopped, so it cannot overwrite them.
            textoEstadisticasDiarias = string.Empty;
            estadisticasDiarias = null;
            textoEstado = "Cargando";
            StopAllCoroutines();
            StartCoroutine(RecogerPuntuacionDiaria());
        }
        if (GUI.Button(new Rect(165, 133, 105, 40), "", estiloEnBlanco))
        {
            textoEstadisticasDiarias = string.Empty;
            estadisticasDiarias = null;
            textoEstado = "Cargando";
            StopAllCoroutines();
            StartCoroutine(RecogerPuntuacionMensual());
        }

        // Rows are 15 units apart starting at y 200. i + 1 both numbers the row and picks the
        // array slot.
        for (int i = 0; i < 10; i++)
        {
            GUI.Label(new Rect(55, 200 + (i * 15), 50, 20), "" + (i + 1), estiloPuntos);
            GUI.Label(new Rect(85, 200 + (i * 15), 150, 20), "" + nombre[i + 1], estiloPuntos);
            GUI.Label(new Rect(210, 200 + (i * 15), 50, 20), "" + puntuacion[i + 1], estiloPuntos2);
        }

        GUI.Label(new Rect(55, 355, 150, 100), "" + textoEstado, estiloPuntosGrandes);
        // The best score kept in PlayerPrefs; a missing key reads as 0.
        GUI.Label(new Rect(95, 379, 150, 100), "" + PlayerPrefs.GetInt("PuntuacionMasAlta"), estiloPuntosGrandes);

        GUI.matrix = svMat;
    }

    IEnumerator RecogerPuntuacionDiaria()
    {
        WWW hs_get = new WWW("http://www.ranking.example/games/soccer/ranking.php?type=today");
        // Waits until the download has finished. On error the status shows Error, and the arrays
        // keep their earlier rows.
        yield return hs_get;
        if (hs_get.error != null)
        {
            textoEstado = "Error";
            yield break;
        }
        textoEstadisticasDiarias = hs_get.text;
        print(textoEstadisticasDiarias);

        //Separamos con el simbolo -
        estadisticasDiarias = textoEstadisticasDiarias.Split('-');
        // Element 0 of the split is skipped and the rest is read as name, score pairs, so j walks
        // 1, 3, 5 and so on. Example: "-A-100-B-90" splits into "", A, 100, B, 90, giving rows
        // A/100 and B/90. From row 3 the indexes run out, and the catch blanks those rows while
        // still advancing j.
        int j = 1;
        for (int i = 1; i < nombre.Length; i++)
        {
            try
            {
                nombre[i] = estadisticasDiarias[j];
                puntuacion[i] = estadisticasDiarias[j + 1];
                j = j + 2;
            }
            catch
            {
                nombre[i] = string.Empty;
                puntuacion[i] = string.Empty;
                j = j + 2;
                print("Fallo de lectura en el Ranking Diario ( i = " + i);
            }
        }

        Debug.Log("Datos recogidos de la base de datos");
        textoEstado = "Actualizado";
    }

    IEnumerator RecogerPuntuacionMensual()
    {
        WWW hs_get = new WWW("http://www.ranking.example/games/soccer/ranking.php?type=monthly");
        // Same waiting and error handling as the daily list; only the requested list differs.
        yield return hs_get;
        if (hs_get.error != null)
        {
            textoEstado = "Error";
            yield break;
        }
        textoEstadisticasDiarias = hs_get.text;
        print(textoEstadisticasDiarias);

        //Separamos con el simbolo -
        estadisticasDiarias = textoEstadisticasDiarias.Split('-');
        // Parsed exactly like the daily list: element 0 is skipped, pairs are read from index 1,
        // and rows beyond the data are blanked.
        int j = 1;
        for (int i = 1; i < nombre.Length; i++)
        {
            try
            {
                nombre[i] = estadisticasDiarias[j];
                puntuacion[i] = estadisticasDiarias[j + 1];
                j = j + 2;
            }
            catch
            {
                nombre[i] = string.Empty;
                puntuacion[i] = string.Empty;
                j = j + 2;
                print("Fallo de lectura en el Ranking Diario ( i = " + i);
            }
        }
        Debug.Log("Datos recogidos de la base de datos");
        textoEstado = "Actualizado";
    }
}
