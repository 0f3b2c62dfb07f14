/*
 * Holds a question's text, number, answer options and bitmap string for the catalog.
 */
namespace OpenQuiz.Core;

using System.Collections.Generic;
using System.Text.Json;

public class Frage()
{
    public string FragenText { get; set; } = string.Empty;
    /// <summary>
    /// Stays -1 unless a number is set.
    /// </summary>
    public int FragenNummer { get; set; } = -1;
    public List<Antwort> Antworten { get; set; } = [];
    public string FragenBitmap { get; set; } = string.Empty;
}
