using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Starts the game on the stand-in engine: it holds the scenes (the objects and scripts of each)
/// and feeds a player's commands, one a line, from standard input.
/// </summary>
public static class Programa
{
    static readonly Dictionary<string, Action> escenas = new Dictionary<string, Action>
    {
        ["Logo"] = () => new GameObject("Logo").AddComponent<ScriptLogo>(),
        ["MenuNick"] = () => new GameObject("MenuNick").AddComponent<MenuNick>(),
        ["MenuPrincipal"] = () => new GameObject("MenuPrincipal").AddComponent<MenuPrincipal>(),
        ["MenuRanking"] = () => new GameObject("MenuRanking").AddComponent<MenuRanking>(),
        ["JuegoBolos"] = () =>
        {
            // The referee's Start finds InterfazPantalla by name, which works because Host runs
            // this whole action before calling any Start.
            new GameObject("ArbitroControl").AddComponent<ArbitroControl>();
            new GameObject("InterfazPantalla").AddComponent<InterfazPantalla>();
        },
    };

    public static void Main(string[] args)
    {
        Iniciar(args.Length > 0 ? args[0] : "Logo");
        string linea;
        while (!Host.HasQuit && (linea = Console.ReadLine()) != null)
        {
            Ejecutar(linea);
        }
    }

    public static void Iniciar(string escena)
    {
        Host.Start(escenas, escena);
    }

    /// <summary>wait SEGUNDOS, click X Y (in screen pixels), type TEXTO, show, throw BOLOS.</summary>
    public static void Ejecutar(string linea)
    {
        // A count of 2 keeps the rest whole, so "type Ana Luis" types "Ana Luis" with its space.
        string[] partes = linea.Split(' ', 2);
        string[] numeros = partes.Length > 1 ? partes[1].Split(' ') : new string[0];
        switch (partes[0])
        {
            case "wait":
                // Invariant culture reads "1.1" the same in every locale, and Host then runs
                // Math.Round(1.1 / 0.02) = 55 frames.
                Host.Wait(float.Parse(numeros[0], CultureInfo.InvariantCulture));
                break;
            case "click":
                Host.Click(float.Parse(numeros[0], CultureInfo.InvariantCulture), float.Parse(numeros[1], CultureInfo.InvariantCulture));
                break;
            case "type":
                Host.Type(partes[1]);
                break;
            case "show":
                Console.Write(Host.Show());
                break;
            case "throw":
                // The frame after the ball lets the board draw it before a show.
                GameObject.Find("ArbitroControl").GetComponent<ArbitroControl>().LanzarBola(int.Parse(numeros[0]));
                Host.Frame();
                break;
            default:
                Console.WriteLine("Comandos: wait SEGUNDOS, click X Y, type TEXTO, show, throw BOLOS");
                break;
        }
    }
}
