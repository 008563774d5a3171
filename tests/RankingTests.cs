using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;
using static Consola;

public class RankingTests
{
    [Fact]
    public async System.Threading.Tasks.Task ElRankingDiarioYMensualLlenanLasFilasDelServidor()
    {
        string datos = Path.GetTempFileName();
        // There are twelve today scores from 10 to 120 and three monthly ones; the server keeps
        // the ten best, so today shows J12 with 120 down to J3 with 30.
        File.WriteAllLines(datos, Enumerable.Range(1, 12).Select(i => "today,J" + i + "," + i * 10)
            .Concat(new[] { "monthly,Ana,90", "monthly,Luis,150", "monthly,Eva,120" }));
        // Port 0 lets the system choose a free port, and Urls gives the bound address once the
        // server has started.
        var servidor = ServidorRanking.Crear(new[] { "--datos", datos, "--urls", "http://127.0.0.1:0" });
        await servidor.StartAsync();
        // The address in MenuRanking stays as written; the proxy setting points it at the server.
        HttpClient.DefaultProxy = new WebProxy(servidor.Urls.First());

        Iniciar("MenuRanking");
        PlayerPrefs.SetInt("PuntuacionMasAlta", 187);
        // One frame is enough because Host waits for a WWW request before resuming the coroutine.
        string[] ranking = Ejecutar("wait 0.02", "show");
        Assert.Contains("Label (85, 200, 150, 20) J12", ranking);
        Assert.Contains("Label (210, 200, 50, 20) 120", ranking);
        Assert.Contains("Label (85, 335, 150, 20) J3", ranking);
        Assert.Contains("Label (210, 335, 50, 20) 30", ranking);
        Assert.Contains("Label (55, 355, 150, 100) Actualizado", ranking);
        Assert.Contains("Label (95, 379, 150, 100) 187", ranking);

        ranking = Ejecutar("click 270 200", "wait 0.02", "show");
        Assert.Contains("Label (85, 200, 150, 20) Luis", ranking);
        Assert.Contains("Label (85, 230, 150, 20) Ana", ranking);
        Assert.Contains("Label (210, 230, 50, 20) 90", ranking);
        // Only three monthly scores exist, so the fourth row and the tenth score are empty.
        Assert.Contains("Label (85, 245, 150, 20) ", ranking);
        Assert.Contains("Label (210, 335, 50, 20) ", ranking);
        Assert.Contains("Label (55, 355, 150, 100) Actualizado", ranking);

        Assert.Contains("Scene MenuPrincipal", Ejecutar("click 300 510", "wait 0.02"));
        await servidor.StopAsync();
    }
}
