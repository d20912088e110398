/*
 * Checks the built game end to end. Every test except the boot test starts the built start program
 * as a separate dotnet process, sends it typed lines and reads back one screen line for each input
 * line, so screen[i] is the state after line i. View reads the camera's numbers from such a line.
 * The boot test drives the stubbed Engine in this process instead.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Each job; all but Boot through a fresh run of the built start, fed typed lines, read by its screen.
/// </summary>
public class JobTests
{
    // Boot, both two-second intros, then the menu's first frame; Play and Exit sit 50 px above
    // and below the screen centre.
    private const string Menu = "242*", Play = "click=960 590", Exit = "click=960 490";

    /// <summary>
    /// Closing standard input makes the program's ReadLine return null and end its loop. Without
    /// that, ReadToEnd would wait forever.
    /// </summary>
    private static string[] Run(params string[] lines)
    {
        using Process process = Process.Start(new ProcessStartInfo("dotnet", AppContext.BaseDirectory + "Start.dll") { RedirectStandardInput = true, RedirectStandardOutput = true });
        process.StandardInput.Write(string.Join("\n", lines) + "\n");
        process.StandardInput.Close();
        string[] screen = process.StandardOutput.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        process.WaitForExit();
        Assert.Equal(0, process.ExitCode);
        return screen;
    }

    /// <summary>
    /// The camera's position and facing on a screen line.
    /// </summary>
    private static float[] View(string line)
    {
        // Only numbers with a decimal point match, so the frame count is skipped. The first three
        // are the camera's position and the next three its forward vector; Take(6) leaves out
        // numbers in the texts, such as the build label.
        return Regex.Matches(line, @"-?\d+\.\d+").Take(6).Select(m => float.Parse(m.Value, CultureInfo.InvariantCulture)).ToArray();
    }

    [Fact]
    public void Boot_keeps_one_holder_through_the_first_load()
    {
        // One frame with no input, after which the pending load removes every object that is not
        // kept.
        Engine.scenes["Intro_Developer"] = () => new GameObject("Intro");
        new GameObject("Old");
        SceneManagerScript first = new GameObject("Holder").AddComponent<SceneManagerScript>();
        new GameObject("Copy").AddComponent<SceneManagerScript>();
        Engine.Run("");
        Assert.Same(first, SceneManagerScript.Instance);
        Assert.Equal(new[] { "Holder", "Intro" }, Engine.objects.Select(g => g.name));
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

    [Fact]
    public void Escape_skips_each_intro_at_once()
    {
        // Escape counts only on the first frame it is held, so the empty line releases it. Each
        // press loads at the end of its frame, hence frames 2 and 4.
        string[] screen = Run("", "Escape", "", "Escape");
        Assert.Contains("frame 2 | Intro_Game |", screen[1]);
        Assert.Contains("frame 4 | Gameplay |", screen[3]);
    }

    [Fact]
    public void Play_hides_the_menu_and_Escape_brings_it_back()
    {
        string[] screen = Run(Menu, Play, "Escape", "click=960 540");
        Assert.EndsWith("| camera Player Camera at (0.00, 1.60, 0.00) facing (0.00, 0.00, 1.00) | cursor Locked | ", screen[1]);
        // [9..] drops "frame NNN", which is nine characters for three-digit frame counts.
        Assert.Equal(screen[0][9..], screen[2][9..]);
        Assert.Equal(screen[0][9..], screen[3][9..]);
    }

    [Fact]
    public void Exit_and_Escape_in_the_menu_quit()
    {
        Assert.Equal("quit", Run(Menu, Exit).Last());
        Assert.Equal("quit", Run(Menu, "Escape").Last());
    }

    [Fact]
    public void Player_walks_sprints_and_jumps_again_only_once_landed()
    {
        // At 1/60 s a frame, 60 walking frames reach z 5 (five units a second), and 60 sprinting
        // frames add 10.
        string[] screen = Run(Menu, Play, "60*Vertical=1", "60*Vertical=1,LeftShift", "Jump", "29*", "Jump", "29*", "Jump", "50*");
        Assert.Equal(5f, View(screen[2])[2], 2);
        Assert.Equal(15f, View(screen[3])[2], 2);
        Assert.Equal(1.6f, View(screen[9])[1], 2);
    }

    [Fact]
    public void Jump_peaks_at_jumpHeight_and_lands()
    {
        // Skip(2) drops the Menu and Play screens. Subtracting the 1.6 eye offset gives the body's
        // height on each frame.
        float[] heights = Run(new[] { Menu, Play, "Jump" }.Concat(Enumerable.Repeat("", 80)).ToArray()).Skip(2).Select(line => View(line)[1] - 1.6f).ToArray();
        Assert.InRange(heights.Max(), 1.9f, 2.05f);
        Assert.Equal(0f, heights.Last(), 2);
    }

    [Fact]
    public void Mouse_turns_the_body_and_tilts_the_camera_no_further_than_vertical()
    {
        // Forward x of 1 means a quarter turn toward +x. Forward y of exactly -1, then 1, means
        // the tilt stopped at straight down and straight up.
        string[] screen = Run(Menu, Play, "27*Mouse X=2", "100*Mouse Y=-1", "200*Mouse Y=1");
        Assert.Equal(1f, View(screen[2])[3], 2);
        Assert.Equal(-1f, View(screen[3])[4], 2);
        Assert.Equal(1f, View(screen[4])[4], 2);
    }
}
