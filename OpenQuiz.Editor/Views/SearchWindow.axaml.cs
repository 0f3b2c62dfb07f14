/*
 * Search window tied to the desktop main window: it shares the main window's data context, closes
 * with it, and dims when it loses focus.
 */
using System;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;

namespace OpenQuiz.Editor.Views;

public partial class SearchWindow : Window
{
    public SearchWindow()
    {
        InitializeComponent();

        if (Application.Current?.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
        {
            // Bindings here use the main window's view model; outside a classic desktop lifetime
            // none of these hooks are set.
            DataContext = desktop.MainWindow?.DataContext;

            EventHandler<WindowClosingEventArgs> mitHauptfensterSchliessen = (_, _) =>
            {
                Close();
            };
            desktop.MainWindow?.Closing += mitHauptfensterSchliessen;
            // Let go once closed, so the main window keeps no closed search window.
            Closed += (_, _) => desktop.MainWindow?.Closing -= mitHauptfensterSchliessen;

            Loaded += (_, _) =>
            {
                // Selecting all after focusing lets typing replace the previous query.
                SuchTextbox.Focus();
                SuchTextbox.SelectAll();
            };
        }
    }

    protected override void OnGotFocus(FocusChangedEventArgs e)
    {
        base.OnGotFocus(e);
        Opacity = 1;
    }

    protected override void OnLostFocus(FocusChangedEventArgs e)
    {
        base.OnLostFocus(e);
        // Half opacity marks the window as inactive; OnGotFocus restores full opacity.
        Opacity = 0.5;
    }
}
