using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Media.Imaging;
using Avalonia.Platform.Storage;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using OpenQuiz.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace OpenQuiz.App.ViewModels;

public partial class MainWindowViewModel : ObservableObject
{
    public enum Seite { Start, Quiz, Ergebnis }

    public ConfigViewModel Config { get; } = new();

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(StartZeigen), nameof(QuizZeigen), nameof(ErgebnisZeigen))]
    private Seite _aktuelleSeite = Seite.Start;

    public bool StartZeigen => AktuelleSeite == Seite.Start;
    public bool QuizZeigen => AktuelleSeite == Seite.Quiz;
    public bool ErgebnisZeigen => AktuelleSeite == Seite.Ergebnis;

    [ObservableProperty]
    private FrageViewModel? _aktuelleFrage;

    /// <summary>
    /// Set by the first "Bestätigen" when AntwortZeigen is on: the answers show right or wrong.
    /// </summary>
    [ObservableProperty]
    private bool _antwortGezeigt;

    private int _index;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(RightCount), nameof(RightTextCount), nameof(MaxRightTextCount))]
    private List<CheckResult> _checkResults = [];

    public int RightCount => Config.Fragen.Count(frage => frage.Korrekt);
    public int RightTextCount => Config.Fragen.Sum(frage => frage.Antworten.Count(antwort => antwort.Korrekt));
    public int MaxRightTextCount => Config.Fragen.Sum(frage => frage.Antworten.Count);

    [RelayCommand]
    private async Task FragenLaden()
    {
        if (Application.Current?.ApplicationLifetime is not IClassicDesktopStyleApplicationLifetime { MainWindow: { } fenster })
            return;

        var files = await fenster.StorageProvider.OpenFilePickerAsync(new FilePickerOpenOptions
        {
            Title = "Fragen öffnen",
            AllowMultiple = false,
            FileTypeFilter = [new FilePickerFileType("Fragenkatalog") { Patterns = ["*.fragen"] }],
        });

        if (files.Count == 0)
            return;

        try
        {
            Config.FragenKatalog = FragenKatalog.DateiLaden(files[0].Path);
        }
        catch (Exception ex)
        {
            // As in the editor, a failed load is logged and the catalogue stays as it was.
            Console.WriteLine(ex);
        }
    }

    [RelayCommand]
    private void Start()
    {
        IEnumerable<Frage> fragen = Config.FragenKatalog.Fragen;
        if (Config.FragenMischen)
            fragen = fragen.OrderBy(_ => Random.Shared.Next());

        // New view models each round, so no answer of an earlier round stays selected.
        Config.Fragen.Clear();
        foreach (Frage frage in fragen.Take(Config.AnzahlFragen))
        {
            // A non-empty FragenBitmap is the path of the question's picture.
            FrageViewModel neueFrage = frage.FragenBitmap == string.Empty ? new() : new(new Bitmap(frage.FragenBitmap));
            neueFrage.FragenNummer = frage.FragenNummer;
            neueFrage.FragenText = frage.FragenText;
            neueFrage.Antworten = frage.Antworten
                .Select(antwort => new AntwortViewModel { AntwortText = antwort.AntwortText, AntwortKorrekt = antwort.AntwortRichtig })
                .ToList();
            Config.Fragen.Add(neueFrage);
        }

        // With no question to ask the start screen stays.
        if (Config.Fragen.Count == 0)
            return;

        ZeigeFrage(0);
        AktuelleSeite = Seite.Quiz;
    }

    private void ZeigeFrage(int index)
    {
        _index = index;
        AntwortGezeigt = false;
        AktuelleFrage = Config.Fragen[index];
    }

    [RelayCommand]
    private void Zurueck()
    {
        if (_index > 0)
            ZeigeFrage(_index - 1);
    }

    /// <summary>
    /// Moves to the next question; after the last one the result is shown.
    /// </summary>
    [RelayCommand]
    private void Vor()
    {
        if (_index + 1 < Config.Fragen.Count)
        {
            ZeigeFrage(_index + 1);
            return;
        }

        CheckResults = Config.Fragen
            .Select(frage => new CheckResult(frage.Korrekt, frage.FragenText, frage.FragenNummer.ToString(), frage.Antworten
                .Select(antwort => new AnswerResult(antwort.AntwortSelected, antwort.AntwortKorrekt, antwort.AntwortText))
                .ToList()))
            .ToList();
        AktuelleSeite = Seite.Ergebnis;
    }

    /// <summary>
    /// With AntwortZeigen the first press shows the answer and the next one moves on.
    /// </summary>
    [RelayCommand]
    private void Bestaetigen()
    {
        if (Config.AntwortZeigen && !AntwortGezeigt)
            AntwortGezeigt = true;
        else
            Vor();
    }

    /// <summary>
    /// Back to the start screen; settings and catalogue stay, and Start builds a fresh round.
    /// </summary>
    public void Restart()
    {
        AktuelleSeite = Seite.Start;
    }

    public void Stop()
    {
        (Application.Current?.ApplicationLifetime as IClassicDesktopStyleApplicationLifetime)?.Shutdown();
    }
}
