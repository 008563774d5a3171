/*
 * Plays whole games through console commands and checks the scoreboard, the turns between players,
 * the stored best score and the result screen by the exact lines that show prints.
 */
using System.Linq;
using Xunit;
using static Consola;

public class JuegoTests
{
    /// <summary>Each ball, then a pause long enough for the turn to pass.</summary>
    static string[] Tirar(string bolos)
    {
        // The referee passes the turn once its timer, which starts at 0.1 and grows 0.02 a frame,
        // passes 1, which takes 46 frames, while 1.1 s runs 55.
        return Ejecutar(bolos.Split(' ').SelectMany(b => new[] { "throw " + b, "wait 1.1" }).ToArray());
    }

    [Fact]
    public void UnJugadorVeSusMarcasTotalesYElResultado()
    {
        // With no stored numeroJugadores the referee reads 0, which means one player.
        Iniciar("JuegoBolos");
        string[] tabla = Ejecutar("throw 10", "show", "wait 1.1");
        Assert.Contains("Label (31, 35, 20, 20) X", tabla);
        Assert.Contains("Texture (0, 280, 400, 150) marcadorStrike", tabla);

        // With the throw 3 below, the totals run 20, 39, 48, then 78 for three strikes, 101, 118,
        // 125, 125, 145 and 165 for X 7 3.
        Tirar("7 3 9 0 10 10 10 3 4 0 0 5 5 10 7");
        tabla = Ejecutar("throw 3", "show");
        Assert.Contains("Label (94, 35, 20, 20) 7", tabla);
        Assert.Contains("Label (112, 35, 20, 20) /", tabla);
        Assert.Contains("Label (238, 110, 20, 20) /", tabla);
        Assert.Equal(new[] { "20", "39", "48", "78", "101", "118", "125", "125", "145", "165" },
            tabla.Where(l => l.Contains(", 40, 30) ")).Select(l => l.Split(' ').Last()));
        Assert.Contains("Label (275, 115, 100, 100) J1: 165", tabla);

        string[] resultado = Ejecutar("wait 1.1", "show");
        Assert.Contains("PlayerPrefs PuntuacionMasAlta = 165", resultado);
        Assert.Contains("Label (130, 260, 300, 40) Jugador 1: 165", resultado);
        Assert.Contains("Texture (100, 260, 25, 25) texturaEstrella", resultado);
        Assert.Contains("Scene MenuPrincipal", Ejecutar("click 200 490", "wait 0.1"));
    }

    [Fact]
    public void DosJugadoresSeTurnanYLaEstrellaVaAlQueGana()
    {
        Iniciar("MenuPrincipal");
        Ejecutar("click 260 270", "click 200 350", "wait 0.2");
        Tirar("0 0");
        string[] tabla = Ejecutar("wait 2", "show");
        Assert.Contains("Label (85, 460, 400, 120) Jugador 2", tabla);
        Assert.Contains("Label (275, 115, 100, 100) J2: 0", tabla);
        Tirar("10");
        Assert.Contains("Label (275, 115, 100, 100) J1: 0", Ejecutar("show"));

        // Player 1 rolls 0 0 every frame and player 2 strikes, so player 1 ends on 3+7+5 = 15 and
        // player 2 on 300.
        Tirar("0 0 10 0 0 10 0 0 10 0 0 10 0 0 10 0 0 10 0 0 10 0 0 10 3 7");
        // After an open spare the tenth frame's third ball is a count, not a second spare.
        tabla = Ejecutar("throw 5", "show");
        Assert.Contains("Label (220, 110, 20, 20) /", tabla);
        Assert.Contains("Label (238, 110, 20, 20) 5", tabla);

        Ejecutar("wait 1.1");
        // The wait after player 2's last strike ends the game and stores the larger total, 300.
        Assert.Contains("PlayerPrefs PuntuacionMasAlta = 300", Tirar("10 10 10"));
        string[] resultado = Ejecutar("show");
        Assert.Contains("Label (130, 260, 300, 40) Jugador 1: 15", resultado);
        Assert.Contains("Label (130, 290, 300, 40) Jugador 2: 300", resultado);
        Assert.Contains("Texture (100, 290, 25, 25) texturaEstrella", resultado);
    }
}
