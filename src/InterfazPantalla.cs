/*
 * Draws the in-game bowling HUD with Unity's immediate-mode GUI, reading every value from the
 * ArbitroControl component found at start. Each OnGUI call rebuilds the current player's running
 * frame totals from the pin counts in puntuacionBolos, prints them and the per-ball marks on a
 * ten-frame scorecard, and writes the total reached so far back into puntuacionGlobal. When
 * ArbitroControl reports gameOver, the same method shows the final scores, a star for the leader
 * and a button back to the menu instead. Strike, spare and player-change banners are driven by
 * float timers that count up inside OnGUI.
 */
using UnityEngine;

public class InterfazPantalla : MonoBehaviour
{
    /// <summary>
    /// Virtual layout size. Every rectangle in OnGUI is given in this 400 by 640 space, and the
    /// matrix built from it stretches the layout to the real screen.
    /// </summary>
    private float originalWidth = 400;
    private float originalHeight = 640;
    private Vector3 scale;
    /// <summary>
    /// Running score after each of the ten frames for the player being shown. While the game is
    /// running it is rebuilt on every OnGUI call, so values written into it from elsewhere are
    /// overwritten.
    /// </summary>
    public int[] puntosPorTurno = new int[10];
    public Texture2D imagenMarcador;
    public Texture2D marcadorStrike;
    public Texture2D marcadorSpare;
    /// <summary>
    /// Banner timers in seconds. A value from 0.1 up to 4 shows the banner and keeps it counting;
    /// 0, or anything at or over 4, hides it. To show a banner again, the timer has to be set back
    /// into that range.
    /// </summary>
    public float tiempoStrike;
    public float tiempoSpare;
    public GUIStyle estiloPuntuaciones;
    public GUIStyle estiloPuntuacionesGrande;
    public GUIStyle estiloPuntuacionesPequenio;
    public GUIStyle estiloJugadoresCentrales;
    private GameObject arbitroControlObjeto;
    private ArbitroControl arbitroControl;
    /// <summary>
    /// Player index the HUD last announced. It is compared with arbitroControl.numeroJugador to
    /// detect a change of player, and it starts at 0.
    /// </summary>
    int jugadorGuardado;
    public float tiempoJugadorCentral;
    public Texture2D fondoEnEs;
    public Texture2D fondoEnEn;
    public Texture2D texturaEstrella;
    public GUIStyle estiloEnBlanco;
    public GUIStyle estiloLetras;

    void Start()
    {
        //Que la pantalla no se apague
        Screen.sleepTimeout = -1;
        // Looked up by object name once. OnGUI uses arbitroControl on every call, so the scene
        // needs an object named ArbitroControl that carries that component.
        arbitroControlObjeto = GameObject.Find("ArbitroControl");
        arbitroControl = arbitroControlObjeto.GetComponent<ArbitroControl>();
    }

    void OnGUI()
    {
        // The scale factors map the 400x640 layout onto the screen; for example, an 800x1280
        // screen gives 2 on both axes. The previous matrix is kept in svMat and restored at the
        // end.
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        var svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        
        // The timer only advances while it is in range, so once it passes 4 it stops growing and
        // the banner stays hidden. The strike and spare banners share the same rectangle.
        if (tiempoStrike >= 0.1f && tiempoStrike < 4)
        {
            GUI.DrawTexture(new Rect(0, 280, originalWidth, 150), marcadorStrike);
            tiempoStrike += Time.deltaTime;
        }
        if (tiempoSpare >= 0.1f && tiempoSpare < 4)
        {
            GUI.DrawTexture(new Rect(0, 280, originalWidth, 150), marcadorSpare);
            tiempoSpare += Time.deltaTime;
        }

        if (arbitroControl.gameOver == false)
        {
            GUI.DrawTexture(new Rect(0, 0, originalWidth, 180), imagenMarcador);
            // Frame scores read pin counts as [player, frame, ball]. A strike adds the next two
            // balls, a spare adds the next one, and an open frame counts only its own two balls;
            // the previous frame's running total is then added. Example: a strike in frame 0
            // followed by 3 and 4 in frame 1 gives 10+3+4=17 for frame 0, and 17+7=24 for frame 1.
            for (int i = 0; i < puntosPorTurno.Length; i++)
            {
                if (i < 8)
                {
                    if (arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] == 10)
                    {
                        // With two strikes in a row, the second bonus ball is the first ball of
                        // frame i+2, because frame i+1 had no second ball. For i up to 7, i+2
                        // stays within frame 9.
                        if (arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i + 1, 0] == 10)
                        {
                            puntosPorTurno[i] = arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i + 1, 0] + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i + 2, 0];
                        }
                        else
                        {
                            puntosPorTurno[i] = arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i + 1, 0] + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i + 1, 1];
                        }
                    }
                    else if (arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 1] == 10)
                    {
                        puntosPorTurno[i] = arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 1] + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i + 1, 0];
                    }
                    else {
                        puntosPorTurno[i] = arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 1];
                    }
                }
                else if (i == 8)
                {
                    if (arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] == 10)
                    {
                        if (arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i + 1, 0] == 10)
                        {
                            puntosPorTurno[i] = arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i + 1, 0] + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i + 1, 1];
                        }
                        else
                        {
                            puntosPorTurno[i] = arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i + 1, 0] + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i + 1, 1];
                        }
                    }
                    else if (arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 1] == 10)
                    {
                        puntosPorTurno[i] = arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 1] + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i + 1, 0];
                    }
                    else
                    {
                        puntosPorTurno[i] = arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 1];
                    }
                }
                else {
                    puntosPorTurno[i] = arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 1] + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 2];
                }
                // This turns per-frame points into the running total shown in each box; frame 0
                // has no earlier total to add.
                if (i != 0)
                {
                    puntosPorTurno[i] = puntosPorTurno[i] + puntosPorTurno[i - 1];
                }
            }

            // Running totals sit in two rows: frames 0-5 at y 64 and frames 6-9 at y 138. Each box
            // is 63 units right of the previous one, and X resets to 20 when the second row
            // starts.
            float posicionTurnoX = 20;
            float posicionTurnoY = 64;
            for (int i = 0; i < 10; i++)
            {
                if(i >= 6){posicionTurnoY = 138;}
                if (i == 6) { posicionTurnoX = 20; }
                // Only frames up to the player's current frame (turnoGeneral) get a total, so the
                // boxes for later frames stay empty.
                if (arbitroControl.turnoGeneral[arbitroControl.numeroJugador] >= i)
                {
                    GUI.Label(new Rect(posicionTurnoX, posicionTurnoY, 40, 30), "" + puntosPorTurno[i], estiloPuntuacionesPequenio);
                    posicionTurnoX += 63;
                }
            }

            // Ball marks for frames 0-5. Each drawn ball moves X by 18 and each frame adds a
            // further 27, so a full frame takes 18+18+27=63 units, matching the spacing of the
            // totals. Starting at 31, the marks for frame 1 begin at 94.
            float posicionX = 31;
            for (int i = 0; i < 6; i++)
            {
                if (arbitroControl.turnoGeneral[arbitroControl.numeroJugador] >= i)
                {
                    for (int i2 = 0; i2 < 2; i2++)
                    {
                        // A ball is shown if its frame is already finished or, in the current
                        // frame, if its index is below turnoActual. This keeps balls that have not
                        // been thrown yet blank.
                        if (arbitroControl.turnoActual > i2 || i < arbitroControl.turnoGeneral[arbitroControl.numeroJugador])
                        {
                            // A 10 on the first ball prints X and leaves the second box empty. A
                            // first ball under 10 whose sum with the second ball reaches 10 prints
                            // / on the second ball. Otherwise the raw pin count is shown.
                            if (arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] == 10 && i2 == 0)
                            {
                                GUI.Label(new Rect(posicionX, 35, 20, 20), "X", estiloPuntuaciones);
                            }
                            else if (arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] == 10 && i2 == 1)
                            {
                                GUI.Label(new Rect(posicionX, 35, 20, 20), "", estiloPuntuaciones);
                            }
                            else if ((arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 1]) >= 10 && (arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] < 10) && i2 == 1)
                            {
                                GUI.Label(new Rect(posicionX, 35, 20, 20), "/", estiloPuntuaciones);
                            }
                            else
                            {
                                GUI.Label(new Rect(posicionX, 35, 20, 20), "" + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, i2], estiloPuntuaciones);
                            }
                            posicionX += 18;
                        }
                    }
                }
                posicionX += 27;
            }

            // The second row, frames 6-9, restarts at X 31 and y 110 with the same mark rules,
            // except for frame 9, which has three boxes.
            posicionX = 31;
            for (int i = 6; i < 10; i++)
            {
                if (arbitroControl.turnoGeneral[arbitroControl.numeroJugador] >= i)
                {
                    if (i != 9)
                    {
                        for (int i2 = 0; i2 < 2; i2++)
                        {
                            if (arbitroControl.turnoActual > i2 || i < arbitroControl.turnoGeneral[arbitroControl.numeroJugador])
                            {
                                if (arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] == 10 && i2 == 0)
                                {
                                    GUI.Label(new Rect(posicionX, 110, 20, 20), "X", estiloPuntuaciones);
                                }
                                else if (arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] == 10 && i2 == 1)
                                {
                                    GUI.Label(new Rect(posicionX, 110, 20, 20), "", estiloPuntuaciones);
                                }
                                else if ((arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 1]) >= 10 && (arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] < 10) && i2 == 1)
                                {
                                    GUI.Label(new Rect(posicionX, 110, 20, 20), "/", estiloPuntuaciones);
                                }
                                else
                                {
                                    GUI.Label(new Rect(posicionX, 110, 20, 20), "" + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, i2], estiloPuntuaciones);
                                }
                                posicionX += 18;
                            }
                        }
                    }
                    else
                    {
                        // The tenth frame shifts 18 units left to fit a third box. After frames
                        // 6-8, X is 31+3*63=220, so the boxes land at 202, 220 and 238.
                        posicionX -= 18;
                        for (int i2 = 0; i2 < 3; i2++)
                        {
                            if (arbitroControl.turnoActual > i2 || i < arbitroControl.turnoGeneral[arbitroControl.numeroJugador])
                            {
                                // In the last frame a ball thrown at a full rack can be a strike; the
                                // second ball can complete a spare with the first, and after a strike
                                // the third ball can complete a spare with the second.
                                if ((arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] == 10 && i2 == 0) || (arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] == 10 && arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 1] == 10 && i2 == 1) || (arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 2] == 10 && (arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] < 10 || arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 1] == 10) && i2 == 2))
                                {
                                    GUI.Label(new Rect(posicionX, 110, 20, 20), "X", estiloPuntuaciones);
                                }
                                else if ((arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 1]) >= 10 && (arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] < 10) && i2 == 1 || (arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 0] == 10 && (arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 1] + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 2]) >= 10 && (arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, 1] < 10) && i2 == 2))
                                {
                                    GUI.Label(new Rect(posicionX, 110, 20, 20), "/", estiloPuntuaciones);
                                }
                                else
                                {
                                    GUI.Label(new Rect(posicionX, 110, 20, 20), "" + arbitroControl.puntuacionBolos[arbitroControl.numeroJugador, i, i2], estiloPuntuaciones);
                                }
                                posicionX += 18;
                            }
                        }
                    }
                }
                posicionX += 27;
            }
            // Copies the running total of the current frame into ArbitroControl, and the game-over
            // screen reads it back later. The final screen therefore shows the total from the last
            // OnGUI call before gameOver. turnoGeneral must be between 0 and 9 to index
            // puntosPorTurno.
            arbitroControl.puntuacionGlobal[arbitroControl.numeroJugador] = puntosPorTurno[arbitroControl.turnoGeneral[arbitroControl.numeroJugador]];
            GUI.Label(new Rect(275, 115, 100, 100), "J" + (arbitroControl.numeroJugador + 1) + ": " + arbitroControl.puntuacionGlobal[arbitroControl.numeroJugador], estiloPuntuacionesGrande);
        }
        else {
            // The language stored by the main menu picks the background. A missing key reads as 0,
            // which gives the first texture, and a stored value other than 0 or 1 draws no
            // background.
            if (PlayerPrefs.GetInt("IdiomaEscogido") == 0)
            {
                GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), fondoEnEs);
            }
            else if (PlayerPrefs.GetInt("IdiomaEscogido") == 1)
            {
                GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), fondoEnEn);
            }
            GUI.Label(new Rect(130, 260, 300, 40), "Jugador 1: " + arbitroControl.puntuacionGlobal[0], estiloLetras);
            // numeroJugadores holds 0 for one player and 1 for two players, as the main menu
            // writes it, so the second score appears only in a two-player game.
            if (PlayerPrefs.GetInt("numeroJugadores") == 1)
            {
                GUI.Label(new Rect(130, 290, 300, 40), "Jugador 2: " + arbitroControl.puntuacionGlobal[1], estiloLetras);
            }

            // The star goes to player 1 in a one-player game, or when player 1 leads or ties;
            // otherwise it goes to player 2 on the second row.
            if (PlayerPrefs.GetInt("numeroJugadores") == 0 || (arbitroControl.puntuacionGlobal[0] >= arbitroControl.puntuacionGlobal[1]))
            {
                GUI.DrawTexture(new Rect(100, 260, 25, 25), texturaEstrella);
            }
            else
            {
                GUI.DrawTexture(new Rect(100, 290, 25, 25), texturaEstrella);
            }

            // An empty-captioned button over the background art; clicking it loads the main menu
            // scene.
            if (GUI.Button(new Rect(50, 470, 290, 40), "", estiloEnBlanco))
            {
                Application.LoadLevel("menuPrincipal");
            }
        }

        //Si cambiamos de jugador, mostrar el jugador en el centro
        if (jugadorGuardado != arbitroControl.numeroJugador && tiempoJugadorCentral == 0)
        {
            // Timer stages: from 0.1 to 2 seconds is a silent delay, from 2 to 7 the banner is
            // shown, and at 7 the current player is stored and the timer reset, which rearms the
            // change check.
            tiempoJugadorCentral = 0.1f;
        }
        if(tiempoJugadorCentral > 0f && tiempoJugadorCentral <= 2){
            tiempoJugadorCentral += Time.deltaTime;
        }
        if (tiempoJugadorCentral > 2f && tiempoJugadorCentral < 7)
        {
            // The announced number is the player after jugadorGuardado in a two-player game. A
            // saved index of 0 gives 1, which is swapped to 2; a saved index of 1 gives 2, which
            // is swapped to 1. Any other index passes through as index+1.
            int numeroJugadorCentral = jugadorGuardado + 1;
            if(numeroJugadorCentral == 1){
                numeroJugadorCentral = 2;
            }
            else if(numeroJugadorCentral == 2){
                numeroJugadorCentral = 1;
            }
            GUI.Label(new Rect(85, 460, 400, 120), "Jugador " + numeroJugadorCentral, estiloJugadoresCentrales);
            tiempoJugadorCentral += Time.deltaTime;
        }
        if (tiempoJugadorCentral >= 7)
        {
            jugadorGuardado = arbitroControl.numeroJugador;
            tiempoJugadorCentral = 0f;
        }
        GUI.matrix = svMat;
    }
}
