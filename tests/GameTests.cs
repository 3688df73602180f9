/*
 * Plays the example scene under xUnit and checks positions, visibility, scale and logged text.
 * xUnit makes a new GameTests for each test, so each test gets a new Scene and a new log. Standard
 * output is redirected into that log, so the tests can read what the scripts print.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class: the engine's state is static. The bird moves 0.4 a frame.
public class GameTests
{
    readonly Scene scene = new();
    readonly StringWriter log = new();

    public GameTests() => Console.SetOut(log);

    /// <summary>
    /// Each pass is one 0.1 s frame with the same keys held. A held key counts as newly pressed
    /// only on the first frame of a Play call that follows frames without it.
    /// </summary>
    void Play(int frames, string keys = "")
    {
        for (int i = 0; i < frames; i++)
            scene.Frame(keys);
    }

    static Vector3 At(GameObject o) => o.transform.position;

    [Fact]
    public void BirdFliesRightAndBackgroundScrollsLeft()
    {
        Play(5);
        Assert.Equal(2f, At(scene.Player).x, 3);
        Assert.Equal(-1f, At(scene.Background).x, 3);
    }

    [Fact]
    public void BirdHidesAtTheObstacleAndMovesNoMore()
    {
        // After 23 frames the bird is at x = 9.2. The stub checks triggers before it calls Update,
        // so the overlap is found at the start of frame 24, the bird is hidden there, and its x
        // stays 9.2.
        Play(23);
        Assert.True(scene.Player.activeSelf);
        Play(5);
        Assert.False(scene.Player.activeSelf);
        Assert.Equal(9.2f, At(scene.Player).x, 3);
    }

    [Fact]
    public void HeightFollowsThePathAndTheCircleShrinks()
    {
        Play(5);
        Assert.Equal(1f, At(scene.Player).y, 3);
        Assert.Equal(0.65f / 0.8f, scene.Circle.transform.localScale.x, 3);
        Play(10);
        Assert.Equal(0.5f, scene.Circle.transform.localScale.x, 3);
    }

    [Fact]
    public void ClickTargetsTheNextNodeThenDropsANode()
    {
        Play(4);
        Play(2, "Mouse0");
        // Splitting on the marker leaves one piece per logged line that has it, after the first
        // piece is dropped. Holding Mouse0 for two frames gives a single press.
        Assert.Single(log.ToString().Split("x : ")[1..]);
        Assert.Equal(1f - 2f * 0.4f / 6f, At(scene.Player).y, 3);
        Play(1);
        Play(1, "Mouse0");
        // The stub lists matching components in the order their objects were made. Index 2 is
        // therefore the first node made after the two children that the Scene constructor puts
        // under the path.
        var nodes = scene.Follower.GetComponentsInChildren<NodeScript>();
        Assert.Equal(At(scene.Player), At(nodes[2].gameObject));
        Assert.Contains($"x : {At(scene.Player).x} / y : {At(scene.Player).y}", log.ToString());
    }

    [Fact]
    public void CameraFollowsAndPansWithinItsClamps()
    {
        Play(2);
        Assert.Equal(At(scene.Player).x, At(scene.Camera).x, 3);
        Play(5, "RightArrow");
        Assert.Equal(4f, At(scene.Camera).x - At(scene.Player).x, 3);
        Play(1, "LeftArrow");
        Assert.Equal(3f, At(scene.Camera).x - At(scene.Player).x, 3);
        Play(1, "Space");
        Assert.Equal("0", log.ToString().Trim());
    }
}
