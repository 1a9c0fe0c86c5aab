/*
 * Drives Program through whole frames of typed words and checks the last status line against
 * regular expressions. xUnit makes a new instance for each test, so the constructor resets the
 * time scale and rebuilds the level every time. Program's static state carries across frames
 * within a test.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    public GameTests()
    {
        Time.timeScale = 1;
        Program.Build(1);
    }

    /// <summary>
    /// Runs count frames of the same line and checks only the last status line.
    /// </summary>
    static void See(int count, string line, string pattern)
    {
        string seen = null;
        for (int i = 0; i < count; i++)
            seen = Program.Frame(line);
        Assert.Matches(pattern, seen);
    }

    [Fact]
    public void MenuFadesInAndPlayLoadsTheLevelOnceOpaque()
    {
        Program.Build(0);
        See(1, "Play", "^scene 0 time 1 fade 0.9$");
        See(9, "", "^scene 0 time 1 fade 0.99$");
        See(1, "", "^scene 1 ");
    }

    [Fact]
    public void LevelOpensCoveredInTheDayState()
    {
        See(1, "", "fade 0.9 .* day armed DaySpikes spikes");
    }

    [Fact]
    public void CharacterTurnsAtWallsAndIsFollowedDown()
    {
        See(1, "LeftWall", @"at \(-0.1, 0\) .*sound collision$");
        See(1, "Fall", @"at \(0, -1\)");
        // This frame lets Update react to the Fall, which ran after the previous Update.
        See(1, "", "");
        CharacterController character = Program.character;
        Assert.All(new[] { character.myCameraTransform, character.wall1, character.wall2 }, moved => Assert.Equal(-1, moved.position.y));
    }

    [Fact]
    public void SizeKeysStepTheSliderOncePerPressUnlessPaused()
    {
        See(1, "UpArrow", "scale 1.5 size 2");
        // Holding DownArrow for two frames counts as one press, since GetKeyDown ignores keys held
        // in the previous frame. The empty line then releases it.
        See(2, "DownArrow", "scale 1 size 1");
        See(1, "", "");
        // DownArrow is handled in Update before the Pause word runs, so it still takes effect.
        See(1, "DownArrow Pause", "scale 0.5 size 0");
        See(1, "UpArrow", "size 0");
    }

    [Fact]
    public void ArmedSpikesLoseAndTheGoalWins()
    {
        // Only DaySpikes is armed by day, so touching Spikes leaves the time at 1.
        See(1, "Spikes", "time 1 ");
        See(1, "DaySpikes", "time 0 .* LosePanel sound lose$");
        See(1, "Goal", "WinPanel sound win$");
    }

    [Fact]
    public void ArrowsSetTheWorldSpeedOfTheTraps()
    {
        See(1, "RightArrow", @"speed 1.2 .* at \(1.88,");
        See(7, "LeftArrow", @"speed 0 .* at \(1.58,");
    }

    [Fact]
    public void TrapsTurnWithinATenthAndLoopToTheFirstPoint()
    {
        See(40, "", @"spikes at \(-1.8,");
        See(78, "", @"spikes at \(-1.8,");
    }

    [Fact]
    public void SpaceSwapsDayAndNightOncePerPress()
    {
        See(2, "Space", "night armed Spikes spikes");
        See(1, "", "");
        See(1, "Space", "day armed DaySpikes spikes");
    }

    [Fact]
    public void PauseMenuResumesRestartsAndLeaves()
    {
        See(1, "Pause", "time 0 .* shown PausePanel");
        See(1, "Resume", "time 1 .* shown  ");
        See(1, "Pause Restart", "");
        See(10, "", @"^scene 1 time 1 fade 0 at \(0, 0\)");
        See(1, "Pause Menu", "");
        See(10, "", "^scene 0 time 1 fade 0$");
    }
}
