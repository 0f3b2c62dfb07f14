/*
 * Holds quiz settings as observable properties for binding: answer display, navigation mode,
 * question count, font sizes, greeting text and shuffling, plus the question catalog and its
 * question view models.
 */
using OpenQuiz.Core;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;

namespace OpenQuiz.App.ViewModels;

public partial class ConfigViewModel : ObservableObject
{
    [ObservableProperty]
    private bool _antwortZeigen;

    [NotifyPropertyChangedFor(nameof(BestaetigenZeigen))]
    [ObservableProperty]
    private bool _vorZurueckErlaubt;

    /// <summary>
    /// Confirmation is offered only when moving back and forth is off; the attribute on
    /// VorZurueckErlaubt refreshes bindings to this value.
    /// </summary>
    public bool BestaetigenZeigen => !VorZurueckErlaubt;

    [ObservableProperty]
    private FragenKatalog _fragenKatalog = new();
    public ObservableCollection<FrageViewModel> Fragen = [];

    [ObservableProperty]
    private int _anzahlFragen = 1;

    [ObservableProperty]
    private int _schriftFrage = 30;
    [ObservableProperty]
    private int _schriftAntwort = 18;
    [ObservableProperty]
    private int _schriftBegruessung = 60;
    [ObservableProperty]
    private string _begruessung = "Zeit für ein Quiz!";
    [ObservableProperty]
    private bool _fragenMischen;
}
