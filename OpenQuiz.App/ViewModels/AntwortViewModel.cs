/*
 * Holds one answer's text, whether it is right, and whether the user picked it, and derives
 * whether the choice was correct.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace OpenQuiz.App.ViewModels;

public partial class AntwortViewModel : ObservableObject
{
    [ObservableProperty]
    private string _antwortText = "Standard Antwort";

    [ObservableProperty]
    private bool _antwortKorrekt;

    [NotifyPropertyChangedFor(nameof(Korrekt))]
    [ObservableProperty]
    private bool _antwortSelected;

    /// <summary>
    /// True when the pick matches correctness, so leaving a wrong answer unselected also counts as
    /// correct.
    /// </summary>
    public bool Korrekt => AntwortKorrekt == AntwortSelected;
}
