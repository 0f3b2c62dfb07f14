/*
 * Avalonia user control whose constructor only loads its markup-defined layout.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace OpenQuiz.App.Views;

public partial class ResultView : UserControl
{
    public ResultView()
    {
        // Builds the child controls from the markup, so must run first.
        this.InitializeComponent();
    }
}
