/*
 * Checks the editor view model through its commands and search properties: adding, deleting and
 * clearing questions, counting finds with and without case, stepping through finds, and replacing.
 * The assertions expect a fresh view model to hold one question and every new question to bring
 * four answers containing "Antwort".
 */
using System.Linq;
using OpenQuiz.Editor.ViewModels;
using Xunit;

namespace OpenQuiz.Tests;

public class EditorTests
{
    [Fact]
    public void NeueFrageLoeschenUndLeeren()
    {
        var vm = new MainWindowViewModel();
        vm.NeueFrageCommand.Execute(null);
        vm.NeueFrageCommand.Execute(null);
        Assert.Equal([1, 2, 3], vm.Fragen.Select(frage => frage.FragenNummer));
        Assert.Equal(4, vm.Fragen[2].Antworten.Count);

        var dritte = vm.Fragen[2];
        // Deleting the second question renumbers the rest, so the same third object now carries
        // number 2.
        vm.FrageLoeschenCommand.Execute(vm.Fragen[1]);
        Assert.Equal([1, 2], vm.Fragen.Select(frage => frage.FragenNummer));
        Assert.Same(dritte, vm.Fragen[1]);

        vm.FragenLeerenCommand.Execute(null);
        Assert.Empty(vm.Fragen);
    }

    [Fact]
    public void FundIntZaehltTexteMitUndOhneGrossKlein()
    {
        var vm = new MainWindowViewModel { SuchString = "antwort" };
        Assert.Equal(4, vm.FundInt);

        vm.GrossKleinBeachten = true;
        Assert.Equal(0, vm.FundInt);

        vm.SuchString = "";
        Assert.Equal(0, vm.FundInt);
    }

    [Fact]
    public void SuchenSpringtZumNaechstenFundUndVonVorn()
    {
        var vm = new MainWindowViewModel();
        vm.NeueFrageCommand.Execute(null);
        vm.NeueFrageCommand.Execute(null);
        vm.Fragen[1].FragenText = "ohne Treffer";
        vm.Fragen[1].Antworten.Clear();
        vm.SuchString = "fr";

        // Question 2 has no hit, so the search visits 1, then 3, and wraps back to 1.
        vm.SuchenCommand.Execute(null);
        Assert.Same(vm.Fragen[0], vm.SelectedFrage);
        vm.SuchenCommand.Execute(null);
        Assert.Same(vm.Fragen[2], vm.SelectedFrage);
        vm.SuchenCommand.Execute(null);
        Assert.Same(vm.Fragen[0], vm.SelectedFrage);
    }

    [Fact]
    public void ErsetzenAendertNurDenAktuellenFund()
    {
        var vm = new MainWindowViewModel();
        vm.NeueFrageCommand.Execute(null);
        vm.SuchString = "ANTWORT";
        vm.ErsatzString = "Lösung";
        // There are eight finds, four in each question, matched regardless of case.
        Assert.Equal(8, vm.FundInt);

        vm.SuchenCommand.Execute(null);
        vm.ErsetzenCommand.Execute(null);

        Assert.Equal("1. Lösung", vm.Fragen[0].Antworten[0].AntwortText);
        Assert.Equal("1. Standard Antwort", vm.Fragen[1].Antworten[0].AntwortText);
        // The count falls from 8 to 4: the hits in the selected first question are replaced and
        // the second question's stay.
        Assert.Equal(4, vm.FundInt);

        vm.GrossKleinBeachten = true;
        vm.SelectedFrage = vm.Fragen[1];
        // With case on, "ANTWORT" no longer matches "Antwort", so nothing is replaced.
        vm.ErsetzenCommand.Execute(null);
        Assert.Equal("1. Standard Antwort", vm.Fragen[1].Antworten[0].AntwortText);
    }
}
