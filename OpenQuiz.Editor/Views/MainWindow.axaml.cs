/*
 * Editor window code-behind; its constructor only loads the XAML layout.
 */
using Avalonia.Controls;

namespace OpenQuiz.Editor.Views;

public partial class MainWindow : Window
{
    public MainWindow()
    {
        InitializeComponent();
    }
}
