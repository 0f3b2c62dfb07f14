/*
 * Holds one editable answer, its text and whether it is correct, as properties whose change
 * notifications the toolkit's source generator supplies.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace OpenQuiz.Editor.ViewModels;

public partial class AntwortViewModel : ViewModelBase
{
    [ObservableProperty]
    private string _antwortText;

    [ObservableProperty]
    private bool _richtig = false;

    public AntwortViewModel()
    {
        // Set through the generated property so the text starts non-null.
        AntwortText = "Standard Antwort";
    }
}
