/*
 * Holds one answer option's text and whether it counts as correct.
 */
namespace OpenQuiz.Core;

using System.Text.Json;

public class Antwort()
{
    public string AntwortText { get; set; } = string.Empty;
    public bool AntwortRichtig { get; set; }
}
