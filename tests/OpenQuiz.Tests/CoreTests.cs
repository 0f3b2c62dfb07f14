/*
 * Checks that a question catalogue survives saving and loading as a file, and that loading rejects
 * a literal JSON null and text that isn't JSON. NeueDatei writes the content into a fresh temp
 * folder and file whose names both contain spaces and returns it as a URI.
 */
using System;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using OpenQuiz.Core;
using Xunit;

namespace OpenQuiz.Tests;

public class CoreTests
{
    private static Uri NeueDatei(string inhalt)
    {
        var ordner = Directory.CreateTempSubdirectory("mein quiz ");
        var pfad = Path.Combine(ordner.FullName, "mein quiz.fragen");
        File.WriteAllText(pfad, inhalt);
        return new Uri(pfad);
    }

    [Fact]
    public async Task SpeichernUndLadenMitLeerzeichenImPfad()
    {
        var datei = NeueDatei("");
        var katalog = new FragenKatalog();
        for (int n = 1; n <= 2; n++)
        {
            var frage = new Frage { FragenText = $"Frage {n}", FragenNummer = n };
            for (int a = 0; a < 4; a++)
                frage.Antworten.Add(new Antwort { AntwortText = $"Antwort {n}.{a}", AntwortRichtig = (a + n) % 2 == 0 });
            katalog.Fragen.Add(frage);
        }

        await katalog.DateiSpeichern(datei);
        var geladen = FragenKatalog.DateiLaden(datei);

        // Indented output puts Fragen on its own line.
        Assert.Contains("\n  \"Fragen\"", File.ReadAllText(datei.LocalPath));
        Assert.Equal(JsonSerializer.Serialize(katalog), JsonSerializer.Serialize(geladen));
    }

    [Fact]
    public void LadenVerweigertNullUndKaputteDateien()
    {
        Assert.Throws<NullReferenceException>(() => FragenKatalog.DateiLaden(NeueDatei("null")));
        Assert.ThrowsAny<JsonException>(() => FragenKatalog.DateiLaden(NeueDatei("kein json")));
    }
}
