/*
 * Writes a question catalog to a file as indented JSON and reads it back, with both using one
 * shared set of options.
 */
namespace OpenQuiz.Core;

using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

public class FragenKatalog()
{
    public List<Frage> Fragen { get; set; } = [];

    /// <summary>
    /// Indentation affects only writing; reading accepts any layout.
    /// </summary>
    private static readonly JsonSerializerOptions Options = new() { WriteIndented = true };

    public async Task DateiSpeichern(Uri path)
    {
        var jsonString = JsonSerializer.Serialize(this, Options);
        // LocalPath unescapes percent-escapes like %20, so names with spaces are kept as they are.
        await using var sw = new StreamWriter(path.LocalPath);
        await sw.WriteLineAsync(jsonString);
    }

    public static FragenKatalog DateiLaden(Uri path)
    {
        FragenKatalog? katalog;
        try
        {
            // Reads the whole file; property names match case-sensitively by default.
            katalog = JsonSerializer.Deserialize<FragenKatalog>(File.ReadAllText(path.LocalPath), Options);
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
            // Rethrows so callers still get the original error.
            throw;
        }
        // A file containing the JSON literal null ends up here.
        return katalog ?? throw new NullReferenceException("Datei konnten nicht geladen werden.");
    }
}
