// Stand-in for the game's ranking server, which can't be had here: a plain web server that answers
// the ranking screen from a data file of scores, one a line (type,name,score).
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;

/// <summary>
/// Answers GET /games/soccer/ranking.php?type=today or monthly with the ten best scores of that
/// type, highest first, as "-Name-Score-Name-Score...". Start it with --datos FILE --urls ADDRESS.
/// </summary>
public static class ServidorRanking
{
    public static void Main(string[] args)
    {
        Crear(args).Run();
    }

    public static WebApplication Crear(string[] args)
    {
        var app = WebApplication.Create(args);
        string datos = app.Configuration["datos"];
        app.MapGet("/games/soccer/ranking.php", (string type) => string.Concat(File.ReadLines(datos)
            .Select(linea => linea.Split(','))
            .Where(campos => campos[0] == type)
            .OrderByDescending(campos => int.Parse(campos[2]))
            .Take(10)
            .Select(campos => "-" + campos[1] + "-" + campos[2])));
        return app;
    }
}
