/*
 * Holds one editable question: its text, a number and its answers. A new question gets placeholder
 * text and four prefilled answers, ready for editing.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;

namespace OpenQuiz.Editor.ViewModels;

public partial class FrageViewModel : ViewModelBase
{
    [ObservableProperty]
    private string _fragenText;

    [ObservableProperty]
    private int _fragenNummer;

    /// <summary>
    /// Unlike the generated properties, this is a plain auto-property, so replacing the whole
    /// collection raises no change notification; only additions and removals inside it notify.
    /// </summary>
    public ObservableCollection<AntwortViewModel> Antworten { get; set; }

    public FrageViewModel()
    {
        FragenText = "Standard Frage";
        FragenNummer = -1;
        Antworten = new ObservableCollection<AntwortViewModel>
        {
            new AntwortViewModel
            {
                // The flags alternate, so a new question starts with two of its four answers
                // marked correct.
                AntwortText = "1. Standard Antwort",
                Richtig = false
            },
            new AntwortViewModel
            {
                AntwortText = "2. Standard Antwort",
                Richtig = true
            },
            new AntwortViewModel
            {
                AntwortText = "3. Standard Antwort",
                Richtig = false
            },
            new AntwortViewModel
            {
                AntwortText = "4. Standard Antwort",
                Richtig = true
            }
        };
    }
}
