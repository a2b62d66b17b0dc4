/*
 * xUnit tests drive the Example host as a player would: each loads a scene, feeds key words for a
 * number of frames and checks that the State text contains an expected piece. They share Example's
 * static fields and GameObject.scene, so each test starts with Load rather than relying on
 * another.
 */
using UnityEngine;
using Xunit;
using static Example;

public class GameTests
{
    /// <summary>
    /// With the default empty expectation the check always passes, so the call only advances
    /// frames; zero frames checks the state as it stands.
    /// </summary>
    private static void Play(string keys, int frames = 1, string expected = "")
    {
        for (var frame = 0; frame < frames; frame++)
            Frame(keys);
        Assert.Contains(expected, State());
    }

    [Fact]
    public void Title()
    {
        Load(0);
        Play("", 1, "scene 0");
        Play("x", 1, "scene 1");
        Assert.Equal(60, Application.targetFrameRate);
        Assert.False(Cursor.visible);
    }

    [Fact]
    public void Run()
    {
        Load(1);
        Play("right", 3, " 8.00,0.00 [IsGrounded IsRunning] pesos");
        Play("left", 3, "-8.00,0.00 [IsGrounded IsRunning] flipped");
        Play("", 1, "[IsGrounded] flipped");
    }

    [Fact]
    public void Jump()
    {
        Load(1);
        Play("jump", 1, ",12.00 [Jump IsGrounded]");
        Play("", 1, ",5.92 []");
        Play("", 90, ",0.00 [IsGrounded]");
    }

    [Fact]
    public void CoyoteTime()
    {
        Load(1);
        // Ground ends at x -4, so running left leaves it; a jump soon after still counts, and a
        // later one does not.
        Play("left", 40);
        Play("left jump", 1, ",12.00");
        Load(1);
        Play("left", 50);
        Frame("left jump");
        Assert.DoesNotContain(",12.00", State());
    }

    [Fact]
    public void Ladder()
    {
        Load(1);
        Play("left", 12);
        Play("up", 10, " 0.00,7.84");
        Play("right up", 10);
        Play("up", 150, " 0.00,0.00 [IsGrounded]");
    }

    [Fact]
    public void Pesos()
    {
        Load(1);
        Play("right", 15, "pesos 1 ");
        // Load places 13 pesos, so one collected leaves 12.
        Assert.Equal(12, GameObject.scene.FindAll(o => o.CompareTag("Peso")).Count);
        Play("right", 95, "Transformed] pesos 13");
    }

    [Fact]
    public void Death()
    {
        Load(1);
        Play("left", 60);
        Play("", 90, "scene 0 music sfx death");
    }

    [Fact]
    public void Exit()
    {
        Load(1);
        Play("", 240, "scene 1");
        Play("right", 144, "scene 0");
    }

    [Fact]
    public void Paratis()
    {
        Load(1);
        Play("", 180, "paratis 0");
        Play("", 2, "paratis 1 24.90");
        Play("", 338, "paratis 2 -8.90");
        Play("", 1, "paratis 1 9.10");
    }

    [Fact]
    public void Sounds()
    {
        Load(1);
        PlayerController.won = true;
        Load(0);
        Play("", 0, "scene 0 music sfx win");
    }
}
