using UnityEngine;

/// <summary>
/// The referee of the game scene. It stores the pins of each ball in puntuacionBolos, starts the
/// strike and spare banners, passes the turn once a frame has ended and ends the game after the
/// last player's tenth frame.
/// </summary>
public class ArbitroControl : MonoBehaviour
{
    public bool gameOver;
    public int[,,] puntuacionBolos = new int[2, 10, 3];
    public int numeroJugador;
    public int[] turnoGeneral = new int[2];
    public int turnoActual;
    public int[] puntuacionGlobal = new int[2];
    private InterfazPantalla interfazPantalla;
    int bolosEnPie = 10;
    // True while no ball has been thrown at the pins standing, so ten down is a strike.
    bool bolosNuevos = true;
    float tiempoCambioTurno;

    void Start()
    {
        interfazPantalla = GameObject.Find("InterfazPantalla").GetComponent<InterfazPantalla>();
    }

    /// <summary>
    /// Counts the pins that one ball knocked down. A ball thrown while the turn passes or after the
    /// game is over does not count.
    /// </summary>
    public void LanzarBola(int bolosDerribados)
    {
        if (gameOver || tiempoCambioTurno > 0)
        {
            return;
        }
        int turno = turnoGeneral[numeroJugador];
        puntuacionBolos[numeroJugador, turno, turnoActual] = bolosDerribados;
        turnoActual++;
        bolosEnPie -= bolosDerribados;
        bool strike = bolosNuevos && bolosDerribados == 10;
        bolosNuevos = false;
        if (bolosEnPie == 0)
        {
            if (strike)
            {
                interfazPantalla.tiempoStrike = 0.1f;
            }
            else
            {
                interfazPantalla.tiempoSpare = 0.1f;
            }
            bolosEnPie = 10;
            bolosNuevos = true;
        }
        // Frames 1 to 9 end after a strike or two balls; the tenth after two balls, or three when
        // it has a strike or a spare.
        bool decimo = turno == 9;
        int primeros = puntuacionBolos[numeroJugador, turno, 0] + puntuacionBolos[numeroJugador, turno, 1];
        if (turnoActual == 3 || (turnoActual == 2 && (!decimo || primeros < 10)) || (turnoActual == 1 && !decimo && bolosDerribados == 10))
        {
            tiempoCambioTurno = 0.1f;
        }
    }

    void Update()
    {
        // The short pause lets the scoreboard draw the last ball and take the player's total.
        if (tiempoCambioTurno > 0)
        {
            tiempoCambioTurno += Time.deltaTime;
        }
        if (tiempoCambioTurno > 1)
        {
            CambiarTurno();
        }
    }

    void CambiarTurno()
    {
        tiempoCambioTurno = 0;
        turnoActual = 0;
        bolosEnPie = 10;
        bolosNuevos = true;
        // numeroJugadores is the number of players minus one, so it is also the last player.
        int ultimoJugador = PlayerPrefs.GetInt("numeroJugadores");
        if (numeroJugador == ultimoJugador && turnoGeneral[numeroJugador] == 9)
        {
            gameOver = true;
            int mejorPuntuacion = System.Math.Max(puntuacionGlobal[0], puntuacionGlobal[ultimoJugador]);
            if (mejorPuntuacion > PlayerPrefs.GetInt("PuntuacionMasAlta"))
            {
                PlayerPrefs.SetInt("PuntuacionMasAlta", mejorPuntuacion);
            }
            return;
        }
        if (turnoGeneral[numeroJugador] < 9)
        {
            turnoGeneral[numeroJugador]++;
        }
        if (ultimoJugador == 1)
        {
            numeroJugador = 1 - numeroJugador;
        }
    }
}
