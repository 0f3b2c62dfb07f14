/*
 * Drives the quiz view model through whole rounds on Avalonia's headless platform and checks page
 * switches, counters, result records and the rendered result page. MitFragen builds each fixture:
 * numbered questions, each with a right "ja" and a wrong "nein", and a round size equal to their
 * count. Every test presses commands in the order a user would, because no question view model
 * exists before Start runs.
 */
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.VisualTree;
using OpenQuiz.App.ViewModels;
using OpenQuiz.App.Views;
using OpenQuiz.Core;
using Xunit;

namespace OpenQuiz.Tests;

public class AppTests
{
    private static MainWindowViewModel MitFragen(int anzahl)
    {
        var vm = new MainWindowViewModel();
        vm.Config.AnzahlFragen = anzahl;
        for (int n = 1; n <= anzahl; n++)
            vm.Config.FragenKatalog.Fragen.Add(new Frage
            {
                FragenText = $"Frage {n}",
                FragenNummer = n,
                Antworten = [new Antwort { AntwortText = "ja", AntwortRichtig = true }, new Antwort { AntwortText = "nein" }],
            });
        return vm;
    }

    [AvaloniaFact]
    public void RundeErgibtDieZaehlerDesErgebnisses()
    {
        // Question 1 gets the right answer and question 2 the wrong one; the second Bestaetigen
        // passes the last question and builds the results.
        var vm = MitFragen(2);
        vm.StartCommand.Execute(null);
        vm.AktuelleFrage!.Antworten[0].AntwortSelected = true;
        vm.BestaetigenCommand.Execute(null);
        vm.AktuelleFrage!.Antworten[1].AntwortSelected = true;
        vm.BestaetigenCommand.Execute(null);

        Assert.True(vm.ErgebnisZeigen);
        Assert.Equal(1, vm.RightCount);
        Assert.Equal(2, vm.CheckResults.Count);
        // The 2 comes from question 1, where both answers match the stored ones, while question 2
        // matches neither; the 4 is two answers times two questions.
        Assert.Equal(2, vm.RightTextCount);
        Assert.Equal(4, vm.MaxRightTextCount);
        Assert.Equal([true, false], vm.CheckResults.Select(ergebnis => ergebnis.Right));
        // The second answer of question 2 was chosen by the user but is not stored as right.
        Assert.Equal(new AnswerResult(true, false, "nein"), vm.CheckResults[1].Answers[1]);
        Assert.Equal("2", vm.CheckResults[1].QuestionNumber);
    }

    [AvaloniaFact]
    public void AnzahlFragenBegrenztDieRunde()
    {
        var vm = MitFragen(3);
        vm.Config.AnzahlFragen = 2;
        vm.StartCommand.Execute(null);
        Assert.Equal(2, vm.Config.Fragen.Count);

        // With an empty catalogue Start returns early, so the start page stays.
        var leer = new MainWindowViewModel();
        leer.StartCommand.Execute(null);
        Assert.True(leer.StartZeigen);
    }

    [AvaloniaFact]
    public void VorZurueckUndBestaetigenMitAntwortZeigen()
    {
        var vm = MitFragen(2);
        vm.Config.VorZurueckErlaubt = true;
        vm.StartCommand.Execute(null);
        vm.VorCommand.Execute(null);
        Assert.Equal(2, vm.AktuelleFrage!.FragenNummer);
        vm.ZurueckCommand.Execute(null);
        // This second Zurueck is at index 0 and does nothing.
        vm.ZurueckCommand.Execute(null);
        Assert.Equal(1, vm.AktuelleFrage!.FragenNummer);

        vm.Config.VorZurueckErlaubt = false;
        vm.Config.AntwortZeigen = true;
        // The first press only reveals the answer; the second calls Vor, whose ZeigeFrage clears
        // AntwortGezeigt again.
        vm.BestaetigenCommand.Execute(null);
        Assert.True(vm.AntwortGezeigt);
        Assert.Equal(1, vm.AktuelleFrage!.FragenNummer);
        vm.BestaetigenCommand.Execute(null);
        Assert.False(vm.AntwortGezeigt);
        Assert.Equal(2, vm.AktuelleFrage!.FragenNummer);
    }

    [AvaloniaFact]
    public void RestartBeginntEineFrischeRunde()
    {
        var vm = MitFragen(1);
        vm.StartCommand.Execute(null);
        vm.AktuelleFrage!.Antworten[0].AntwortSelected = true;
        vm.BestaetigenCommand.Execute(null);

        // Restart only switches the page; Start then builds new answer view models, so the earlier
        // selection is gone.
        vm.Restart();
        Assert.True(vm.StartZeigen);
        vm.StartCommand.Execute(null);
        Assert.True(vm.QuizZeigen);
        Assert.False(vm.AktuelleFrage!.Antworten[0].AntwortSelected);
    }

    [AvaloniaFact]
    public void ErgebnisZeigtSollUndIstUndFaerbtNurDieFrage()
    {
        var vm = MitFragen(1);
        vm.StartCommand.Execute(null);
        // Nothing is selected, so question 1 counts as wrong and the round ends on the result
        // page.
        vm.BestaetigenCommand.Execute(null);
        var fenster = new MainWindow { DataContext = vm };
        fenster.Show();

        var ergebnis = fenster.GetVisualDescendants().OfType<ResultView>().Single();
        // Exactly one border, the question's, may carry the red resource; the answers stay
        // uncoloured.
        Application.Current!.TryGetResource("AntwortFalschhintergrundVerlauf", null, out var rot);
        Assert.Single(ergebnis.GetVisualDescendants().OfType<Border>(), rahmen => rahmen.Background == rot);
        Assert.Equal([true, false], ergebnis.GetVisualDescendants().OfType<CheckBox>().Take(2).Select(box => box.IsChecked == true));
    }
}
