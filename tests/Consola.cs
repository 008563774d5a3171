using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, as in Unity: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene as example/ does, with no stored preferences, and runs its commands.</summary>
static class Consola
{
    public static void Iniciar(string escena)
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(TextWriter.Null);
        Programa.Iniciar(escena);
    }

    /// <summary>The commands' output, a line each.</summary>
    public static string[] Ejecutar(params string[] comandos)
    {
        var salida = new StringWriter();
        Console.SetOut(salida);
        foreach (string comando in comandos)
        {
            Programa.Ejecutar(comando);
        }
        return salida.ToString().Split(Environment.NewLine);
    }
}
