/*
 * Makes Avalonia's headless xUnit runner start the quiz App and render it with Skia.
 */
using Avalonia;
using Avalonia.Headless;

[assembly: AvaloniaTestApplication(typeof(OpenQuiz.Tests.TestAppBuilder))]

namespace OpenQuiz.Tests;

public static class TestAppBuilder
{
    public static AppBuilder BuildAvaloniaApp() => AppBuilder.Configure<OpenQuiz.App.App>()
        .UseSkia()
        .UseHeadless(new AvaloniaHeadlessPlatformOptions { UseHeadlessDrawing = false });
}
