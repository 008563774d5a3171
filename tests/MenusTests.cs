/*
 * Drives the logo, nick and main-menu scenes with taps, typing and waits, and checks the scene
 * loads, stored choices, opened address and quit that they print.
 */
using UnityEngine;
using Xunit;
using static Consola;

public class MenusTests
{
    [Fact]
    public void ElLogoEsperaTiempoEstanciaYVaAlNickSinNickOAlMenuConNick()
    {
        Iniciar("Logo");
        Assert.DoesNotContain("Scene MenuNick", Ejecutar("wait 1.9"));
        // The logo moves on somewhere between 1.9 and 2.1 seconds.
        Assert.Contains("Scene MenuNick", Ejecutar("wait 0.2"));

        Iniciar("Logo");
        // The nick is stored after the first frame has already run Start, and the logo still goes
        // to the menu.
        PlayerPrefs.SetString("NickJugador", "Ana");
        Assert.Contains("Scene MenuPrincipal", Ejecutar("wait 2.1"));
    }

    [Fact]
    public void ElNickVacioNoSeGuardaYElEscritoSeGuardaYLlevaAlMenu()
    {
        Iniciar("MenuNick");
        // With nothing typed the tap prints nothing, so no nick is stored and no scene loads.
        Assert.Equal(new[] { "" }, Ejecutar("click 200 400", "wait 0.1"));

        // The wait is needed because LoadLevel only takes effect at the start of the next frame.
        string[] salida = Ejecutar("type Ana", "click 200 400", "wait 0.1");
        Assert.Equal(new[] { "PlayerPrefs NickJugador = Ana", "Scene MenuPrincipal", "" }, salida);
    }

    [Fact]
    public void ElMenuGuardaCadaEleccionYJugarCargaElJuego()
    {
        Iniciar("MenuPrincipal");
        string[] salida = Ejecutar("click 345 575", "click 260 270", "click 170 590", "show");
        Assert.Contains("PlayerPrefs IdiomaEscogido = 1", salida);
        Assert.Contains("PlayerPrefs numeroJugadores = 1", salida);
        Assert.Contains("PlayerPrefs numeroBola = 2", salida);
        Assert.Contains("Texture (0, 0, 400, 640) fondoEnEn", salida);
        Assert.Contains("Texture (210, 185, 135, 135) jugadores2", salida);
        Assert.Contains("Button (135, 555, 70, 70) bola3", salida);

        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Estudio+Ejemplo", Ejecutar("click 200 425"));
        Assert.Contains("Texture (0, 0, 400, 640) fondoCargando", Ejecutar("click 200 350", "show"));
        Assert.Contains("Scene JuegoBolos", Ejecutar("wait 0.2"));

        Iniciar("MenuPrincipal");
        Assert.Contains("Quit", Ejecutar("click 200 495"));
        Assert.True(Host.HasQuit);
    }
}
