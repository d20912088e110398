using System;
using System.Diagnostics;
using System.Linq;
using Xunit;

/// <summary>
/// Runs the built start on typed input and reads back its screen lines.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Runs a fresh start on the given lines; returns its screen lines.
    /// </summary>
    private static string[] Run(params string[] lines)
    {
        var start = new ProcessStartInfo("dotnet", "Start.dll")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using Process process = Process.Start(start);
        process.StandardInput.Write(string.Join("\n", lines) + "\n");
        process.StandardInput.Close();
        string[] screen = process.StandardOutput.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        process.WaitForExit();
        Assert.Equal(0, process.ExitCode);
        return screen;
    }

    [Fact]
    public void Intros_play_through_to_the_menu()
    {
        string[] screen = Run("", "119*", "", "119*", "", "");
        Assert.Contains("| Intro_Developer |", screen[1]);
        Assert.Contains("| Intro_Game |", screen[2]);
        Assert.Contains("| Gameplay |", screen[4]);
        Assert.EndsWith("camera Menu Camera at (0.00, 0.00, 0.00) facing (0.00, 0.00, 1.00) | cursor None | Echoes; Example Games; Build: dev_0.003; Play; Exit", screen[5]);
    }
}
