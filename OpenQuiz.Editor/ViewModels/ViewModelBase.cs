/*
 * Common base giving every view model CommunityToolkit property-change notification.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace OpenQuiz.Editor.ViewModels
{
    public abstract class ViewModelBase : ObservableObject
    {
    }
}
