/*
 * Backs the main editor window. It keeps the editable list of quiz questions, each with four
 * answers, and exposes commands to add and delete them, to search and replace text across question
 * and answer texts, and to save or load them as a .fragen catalogue through the platform file
 * pickers. Search state is shared: changing SuchString or GrossKleinBeachten recounts hits into
 * FundInt, Suchen moves SelectedFrage through the matching questions, and Ersetzen edits the
 * selected one and recounts. Saving and loading copy between FrageViewModel and the Core Frage and
 * FragenKatalog types, taking exactly the first four answers each way.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Platform.Storage;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using OpenQuiz.Core;
using OpenQuiz.Editor.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace OpenQuiz.Editor.ViewModels
{
    public partial class MainWindowViewModel : ViewModelBase
    {
        /// <summary>
        /// Bound list of questions, where each FragenNummer is meant to match its 1-based position;
        /// NeueFrage and FrageLoeschen keep that so.
        /// </summary>
        public ObservableCollection<FrageViewModel> Fragen { get; set; }
        /// <summary>
        /// Current search hit, which Suchen cycles and which is the only question Ersetzen changes.
        /// </summary>
        [ObservableProperty]
        FrageViewModel _selectedFrage;
        [ObservableProperty]
        string _dateiName = "Neu";

        private bool _grossKleinBeachten = false;
        /// <summary>
        /// Switches search, counting and replacing between case-sensitive and case-insensitive
        /// matching.
        /// </summary>
        public bool GrossKleinBeachten
        {
            get { return _grossKleinBeachten; }
            set
            {
                SetProperty(ref _grossKleinBeachten, value);
                // The recount runs on every set, even when the value is unchanged, so FundInt
                // follows the current options.
                SuchenCount();
            }
        }

        private string _suchString = string.Empty;
        public string SuchString
        {
            get { return _suchString; }
            set
            {
                SetProperty(ref _suchString, value);
                // An empty search text resets FundInt to 0 through SuchenCount.
                SuchenCount();
            }
        }

        [ObservableProperty]
        string _ersatzString = string.Empty;

        /// <summary>
        /// Counts matching texts, not occurrences: a question counts once for its own text plus
        /// once per matching answer.
        /// </summary>
        [ObservableProperty]
        int _fundInt = 0;

        SearchWindow? _searchWindow = null;

        public MainWindowViewModel()
        {
            // Starts with one sample question holding four answers, the count that the save and
            // load code indexes.
            Fragen =
            [
                new()
                {
                    FragenText = "1. Fragentext",
                    FragenNummer = 1,
                    Antworten =
                    [
                        new() { AntwortText = "1. Antwort", Richtig = true },
                        new() { AntwortText = "2. Antwort", Richtig = false },
                        new() { AntwortText = "3. Antwort", Richtig = true },
                        new() { AntwortText = "4. Antwort", Richtig = false },
                    ],
                },
            ];
        }

        // ─── Commands ─────────────────────────────────────────────────────────

        [RelayCommand]
        private void FragenLeeren()
        {
            Fragen.Clear();
        }

        [RelayCommand]
        private void NeueFrage()
        {
            // Count + 1 stays consecutive because deletions renumber the rest; with three
            // questions the new one gets number 4.
            Fragen.Add(new FrageViewModel { FragenNummer = Fragen.Count + 1 });
        }

        [RelayCommand]
        private void FrageLoeschen(FrageViewModel frage)
        {
            if (frage == null) { return; }
            Fragen.Remove(frage);
            // Closes the gap left by the removed question, so deleting number 2 of 3 turns the old
            // 3 into 2.
            FragenNeuNummerieren();
        }

        private void FragenNeuNummerieren()
        {
            for (int x = 0; x < Fragen.Count; x++)
            {
                Fragen[x].FragenNummer = x + 1;
            }
        }

        [RelayCommand]
        private void SuchenÖffnen()
        {
            // Only one search window is kept; an earlier one is closed before a new one is
            // created.
            _searchWindow?.Close();
            _searchWindow = new SearchWindow();

            if (_searchWindow.IsVisible)
                return;

            // On a desktop lifetime the window is shown owned by the main window, otherwise it
            // opens without an owner.
            if (Application.Current?.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
                _searchWindow.Show(desktop.MainWindow);
            else
                _searchWindow.Show();
        }

        [RelayCommand]
        private void Suchen()
        {
            if (string.IsNullOrEmpty(SuchString))
                return;

            // Remembered so that the hit after it can be chosen.
            var previous = SelectedFrage;
            // Clearing first makes the later assignment raise a change notification even when the
            // same question is chosen again, as with a single hit.
            SelectedFrage = null;

            var results = new List<FrageViewModel>();

            if (GrossKleinBeachten)
            {
                foreach (var frage in Fragen)
                {
                    // A question is listed once, in list order, whether its own text or any of its
                    // answers matches.
                    if (frage.FragenText.Contains(SuchString) && !results.Contains(frage))
                        results.Add(frage);

                    foreach (var antwort in frage.Antworten!)
                    {
                        if (antwort.AntwortText!.Contains(SuchString) && !results.Contains(frage))
                            results.Add(frage);
                    }
                }
            }
            else
            {
                foreach (var frage in Fragen)
                {
                    // Case-insensitive mode compares upper-cased copies of both strings.
                    if (frage.FragenText.ToUpper().Contains(SuchString.ToUpper()) && !results.Contains(frage))
                        results.Add(frage);

                    foreach (var antwort in frage.Antworten!)
                    {
                        if (antwort.AntwortText!.ToUpper().Contains(SuchString.ToUpper()) && !results.Contains(frage))
                            results.Add(frage);
                    }
                }
            }

            // With no hit the selection stays null.
            if (results.Count == 0)
                return;

            if (previous == null)
            {
                SelectedFrage = results[0];
                return;
            }

            int index = results.IndexOf(previous);
            if (index == -1)
            {
                SelectedFrage = results[0];
                return;
            }

            // Steps to the next hit and wraps: with hits [Q1, Q3] and Q3 selected, index 1 + 1 is
            // not below 2, so Q1 is chosen.
            SelectedFrage = index + 1 < results.Count ? results[index + 1] : results[0];
        }

        /// <summary>
        /// Replaces the search text with ErsatzString in the current hit only, matching case only
        /// when GrossKleinBeachten is set, then recounts the hits.
        /// </summary>
        [RelayCommand]
        private void Ersetzen()
        {
            if (SelectedFrage == null || string.IsNullOrEmpty(SuchString))
                return;

            // Ordinal comparison follows the case option, and every occurrence in the question
            // text and each answer is replaced.
            var vergleich = GrossKleinBeachten ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            SelectedFrage.FragenText = SelectedFrage.FragenText.Replace(SuchString, ErsatzString, vergleich);

            foreach (var antwort in SelectedFrage.Antworten)
                antwort.AntwortText = antwort.AntwortText.Replace(SuchString, ErsatzString, vergleich);

            // Recount so FundInt reflects the edited texts.
            SuchenCount();
        }

        private void SuchenCount()
        {
            // Reset first so that an empty search text leaves 0.
            FundInt = 0;
            int count = 0;

            if (string.IsNullOrEmpty(SuchString))
                return;

            if (!GrossKleinBeachten)
            {
                foreach (FrageViewModel item in Fragen)
                {
                    if (item.FragenText.ToUpper().Contains(SuchString.ToUpper()))
                        count++;

                    // Adds one per matching answer: searching "antwort" in the sample question
                    // gives 0 for its text plus 4 for the answers, so FundInt becomes 4.
                    count += item.Antworten!.Count(antwort => antwort.AntwortText!.ToUpper().Contains(SuchString.ToUpper()));
                }
            }
            else
            {
                foreach (FrageViewModel item in Fragen)
                {
                    if (item.FragenText.Contains(SuchString))
                        count++;

                    count += item.Antworten!.Count(antwort => antwort.AntwortText!.Contains(SuchString));
                }
            }

            FundInt = count;
        }

        [RelayCommand]
        private async Task DateiSpeichern()
        {
            // An empty list is not saved and no picker opens.
            if (Fragen.Count == 0)
                return;

            FragenKatalog frageDatei = new();

            foreach (FrageViewModel item in Fragen)
            {
                // Exactly the first four answers are copied by index, so a question with fewer
                // cannot be converted here.
                Frage neueFrage = new()
                {
                    FragenText = item.FragenText,
                    FragenNummer = item.FragenNummer,
                    Antworten =
                    [
                        new() { AntwortRichtig = item.Antworten![0].Richtig, AntwortText = item.Antworten[0].AntwortText },
                        new() { AntwortRichtig = item.Antworten[1].Richtig, AntwortText = item.Antworten[1].AntwortText },
                        new() { AntwortRichtig = item.Antworten[2].Richtig, AntwortText = item.Antworten[2].AntwortText },
                        new() { AntwortRichtig = item.Antworten[3].Richtig, AntwortText = item.Antworten[3].AntwortText },
                    ],
                };
                frageDatei.Fragen.Add(neueFrage);
            }

            if (Application.Current != null)
            {
                // The picker is anchored to the TopLevel of the desktop main window, so this path
                // relies on a classic desktop lifetime.
                IStorageFile? file = await TopLevel
                    .GetTopLevel((Application.Current.ApplicationLifetime as IClassicDesktopStyleApplicationLifetime)!.MainWindow)!
                    .StorageProvider
                    .SaveFilePickerAsync(new FilePickerSaveOptions
                    {
                        Title = "Fragen speichern",
                        DefaultExtension = ".fragen",
                        ShowOverwritePrompt = true,
                        FileTypeChoices = [new FilePickerFileType("Fragenkatalog") { Patterns = ["*.fragen"] }],
                    });

                // A cancelled picker returns null and nothing is written.
                if (file != null)
                {
                    await frageDatei.DateiSpeichern(file.Path);
                    // DateiName becomes the saved file's name without extension, so quiz.fragen
                    // gives quiz.
                    DateiName = Path.GetFileNameWithoutExtension(file.Path.LocalPath);
                }
            }
        }

        [RelayCommand]
        private async Task DateiLaden()
        {
            Uri? fileUri = null;

            if (Application.Current != null)
            {
                var files = await TopLevel
                    .GetTopLevel((Application.Current.ApplicationLifetime as IClassicDesktopStyleApplicationLifetime)!.MainWindow)!
                    .StorageProvider
                    .OpenFilePickerAsync(new FilePickerOpenOptions
                    {
                        Title = "Fragen öffnen",
                        AllowMultiple = false,
                        FileTypeFilter = [new FilePickerFileType("Fragenkatalog") { Patterns = ["*.fragen"] }],
                    });

                // Only the first picked file is used.
                if (files.Count >= 1)
                    fileUri = files[0].Path;
            }

            // With no file chosen or no running application, nothing changes.
            if (fileUri == null)
                return;

            List<FrageViewModel> neueFragen = [];

            try
            {
                // Read or parse errors, and conversion errors below, are caught and only written
                // to the console, leaving the current questions untouched.
                FragenKatalog loadedFragen = FragenKatalog.DateiLaden(fileUri);

                // Converted inside the try, so a question with fewer than four answers fails the
                // load like a broken file.
                foreach (Frage frage in loadedFragen.Fragen)
                {
                    // Numbers are taken as stored in the file and are not renumbered.
                    FrageViewModel neueFrage = new()
                    {
                        FragenText = frage.FragenText,
                        FragenNummer = frage.FragenNummer,
                        Antworten =
                        [
                            new() { AntwortText = frage.Antworten![0].AntwortText, Richtig = frage.Antworten[0].AntwortRichtig },
                            new() { AntwortText = frage.Antworten[1].AntwortText, Richtig = frage.Antworten[1].AntwortRichtig },
                            new() { AntwortText = frage.Antworten[2].AntwortText, Richtig = frage.Antworten[2].AntwortRichtig },
                            new() { AntwortText = frage.Antworten[3].AntwortText, Richtig = frage.Antworten[3].AntwortRichtig },
                        ],
                    };
                    neueFragen.Add(neueFrage);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return;
            }

            // The old questions are cleared only after the whole file loaded successfully.
            Fragen.Clear();

            foreach (FrageViewModel neueFrage in neueFragen)
                Fragen.Add(neueFrage);

            // The name shown follows the loaded file, without its extension.
            DateiName = Path.GetFileNameWithoutExtension(fileUri.LocalPath);
        }
    }
}
