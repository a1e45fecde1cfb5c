/*
 * Each test gets its own Showroom, as xUnit makes a class instance per test, presses buttons by
 * name, runs 1/60 s frames and checks the State string.
 */
using System;
using System.IO;
using Xunit;

/// <summary>
/// One test a job, through the start's own scene.
/// </summary>
public class ShowroomTests
{
    private readonly Showroom scene = new();

    [Fact]
    public void CarTurnsUntilToggled()
    {
        // 4.5 seconds with the first frame
        scene.Run(269);
        // The start (2, 0.5, 0) turned 45 degrees about the vertical through the origin: 2·cos 45°
        // ≈ 1.41.
        Assert.StartsWith("car (1.41, 0.50, -1.41) rotating True", scene.State());

        scene.Press("ToggleRotate");
        scene.Run(60);
        // An unchanged position a second later shows the turning stopped.
        Assert.StartsWith("car (1.41, 0.50, -1.41) rotating False", scene.State());
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void GotItResetsWhileBlack(bool stoppedFirst)
    {
        if (stoppedFirst)
        {
            scene.Press("ToggleRotate");
        }
        scene.Press("CloseInstructions");
        // Steps single frames, at most 120, until the popups leave y 0.38, so the check sees the
        // first moved frame, with overlay alpha still 1.
        for (int frame = 0; frame < 120 && scene.State().Contains("popups (0.00, 0.38"); frame++)
        {
            scene.Run(1);
        }
        Assert.Equal("car (0.00, 0.50, 0.00) rotating False, popups (0.00, -10.00, -10.41), canvas True, intro True, exit False, overlay 1", scene.State());

        scene.Run(120);
        Assert.EndsWith("overlay 0", scene.State());
    }

    [Fact]
    public void ExitWarningOpensAndCancels()
    {
        scene.Press("CloseInstructions");
        scene.Run(120);
        scene.Press("OpenExitWarning");
        scene.Run(120);
        Assert.Contains("popups (0.00, 0.38, -10.41), canvas False, intro False, exit True", scene.State());

        scene.Press("CancelExit");
        scene.Run(120);
        Assert.Contains("popups (0.00, -10.00, -10.41), canvas True, intro False, exit True", scene.State());
    }

    [Fact]
    public void ForwardOpensDealerPage()
    {
        TextWriter console = Console.Out;
        StringWriter output = new();
        // The stub's OpenURL prints the URL, so it is captured here; the old writer is put back
        // before the assert.
        Console.SetOut(output);
        scene.Press("ForwardToWebPage");
        Console.SetOut(console);
        Assert.Contains("https://www.dealer.example/new-cars/saloon.html", output.ToString());
    }
}
