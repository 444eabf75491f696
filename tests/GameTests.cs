/*
 * Each test builds a fresh Scene, whose constructor clears PlayerLoop, then drives it frame by
 * frame and checks the countdown text, the token's cell, the camera, the event text and both
 * tints. Each frame advances the clock by half a second, and its keys count as pressed only within
 * it. The step helper spends one frame on Z and the next on an arrow, so an event cell never holds
 * the token during a walk.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's Time and Input are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// The body is a plus of rows and columns 4 and 5 spanning 3 to 6: (4, 3) and (3, 4) lie on it,
    /// (4, 2) and (2, 4) don't.
    /// </summary>
    private static bool offBody(int i, int j) => !((i == 4 || i == 5) && j >= 3 && j <= 6) && !((j == 4 || j == 5) && i >= 3 && i <= 6);

    // Every cell off the body holds an event, so Z passes it before each step.
    private static void step(Scene scene, KeyCode key, int x, int z, bool reactor)
    {
        // Z needs its own frame before the arrow's frame; pressing both in one frame isn't what
        // this helper relies on.
        scene.frame(KeyCode.Z);
        scene.frame(key);
        Assert.Equal((x, z, reactor), (scene.pc.boardx, scene.pc.boardz, scene.pc.inReactor));
    }

    [Fact]
    public void StartOfPlayFillsTheGridHidesTheEventAndPlacesTheToken()
    {
        StringWriter log = new StringWriter();
        TextWriter output = Console.Out;
        Console.SetOut(log);
        Scene scene = new Scene();
        // This frame runs every Start before any Update. Console output is captured meanwhile so
        // Debug.Log's message can be checked, then restored.
        scene.frame();
        Console.SetOut(output);

        Assert.Contains("Events Generated", log.ToString());
        Assert.False(scene.eventText.enabled);
        Assert.Equal("Turns Remaining: 40", scene.turnText.text);
        Assert.Equal((4, 3), (scene.pc.boardx, scene.pc.boardz));
        for (int i = 0; i < 10; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                Assert.Equal(offBody(i, j), scene.events.checkEvent(i, j));
            }
        }
    }

    [Fact]
    public void GenEventsGivesIdsOneToThreeOffTheBodyAndZeroOnIt()
    {
        int[,] grid = new int[10, 10];
        new Scene().events.genEvents(100, 4, ref grid);
        for (int i = 0; i < 10; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                Assert.InRange(grid[i, j], offBody(i, j) ? 1 : 0, offBody(i, j) ? 3 : 0);
            }
        }
    }

    [Fact]
    public void CountdownDropsOnceAnIntervalAndStopsAtZero()
    {
        Scene scene = new Scene();
        scene.gc.turnTimer = 2;
        // Frames fall at times 0, 0.5, 1, 1.5, 2 and on, so the text drops at 0.5 and at 2 and
        // then holds at zero.
        int[] expected = { 2, 1, 1, 1, 0, 0, 0, 0, 0 };
        foreach (int turns in expected)
        {
            scene.frame();
            Assert.Equal("Turns Remaining: " + turns, scene.turnText.text);
        }
    }

    [Fact]
    public void ArrowsMoveOneCellUnlessTheEdgeOrCentreBlocks()
    {
        Scene scene = new Scene();
        // Down from (4, 3) would enter (4, 4) on the body, and up from row 0 would leave the grid,
        // so the token stays in both cases.
        step(scene, KeyCode.DownArrow, 4, 3, true);
        step(scene, KeyCode.UpArrow, 4, 2, false);
        step(scene, KeyCode.UpArrow, 4, 1, false);
        step(scene, KeyCode.UpArrow, 4, 0, false);
        step(scene, KeyCode.UpArrow, 4, 0, false);
        step(scene, KeyCode.RightArrow, 5, 0, false);
        step(scene, KeyCode.LeftArrow, 4, 0, false);
    }

    [Fact]
    public void CameraEasesTowardAPointAboveTheToken()
    {
        Scene scene = new Scene();
        scene.frame();
        Vector3 c = scene.camera.transform.position;
        // Halfway, smooth 1 by half a second, from (0, 20, 0) toward (5, 0 + 20, -15).
        Assert.Equal((2.5f, 20f, -7.5f), (c.x, c.y, c.z));
    }

    [Fact]
    public void EventCellHoldsTheTokenUntilZPasses()
    {
        Scene scene = new Scene();
        scene.frame(KeyCode.UpArrow);
        scene.frame(KeyCode.LeftArrow);
        Assert.Equal((4, 2), (scene.pc.boardx, scene.pc.boardz));
        Assert.True(scene.eventText.enabled);
        Assert.Matches("^Event [1-3]$", scene.eventText.text);

        // A failed event keeps its cell set, and arrows still can't move the token off it; only Z
        // clears it.
        scene.frame(KeyCode.X);
        Assert.Equal("you Failed!", scene.eventText.text);
        scene.frame(KeyCode.LeftArrow);
        Assert.Equal((4, 2), (scene.pc.boardx, scene.pc.boardz));
        Assert.True(scene.events.checkEvent(4, 2));

        scene.frame(KeyCode.Z);
        Assert.Equal("You passed!", scene.eventText.text);
        Assert.False(scene.events.checkEvent(4, 2));
        step(scene, KeyCode.LeftArrow, 3, 2, false);
    }

    [Fact]
    public void BothTintsTurnRedderAsTheCountdownFallsAndBackAsItRises()
    {
        Scene scene = new Scene();
        scene.frame();
        scene.frame();
        Assert.Equal(39, scene.gc.turnTimer);
        // One drop from 40 to 39 adds 0.025 to each red.
        Assert.Equal(0.225f, scene.tint.material.color.r, 0.0001f);
        Assert.Equal(0.425f, scene.tint1.material.color.r, 0.0001f);

        // Raising the countdown above its starting 40 brings both reds back to their base values,
        // not below them.
        scene.gc.turnTimer += 3;
        scene.frame();
        Assert.Equal(0.2f, scene.tint.material.color.r, 0.0001f);
        Assert.Equal(0.4f, scene.tint1.material.color.r, 0.0001f);
    }

    [Fact]
    public void ConvertPostoCoordTurnsCellsAndPositionsBothWays()
    {
        PlayerController pc = new Scene().pc;
        int x = 0, z = 0;
        float fx = -15, fz = -25;
        // Position x -15 maps to cell 6 and 25 to cell 2, so the cell index falls as x rises; cell
        // (2, 7) maps back to (25, 25).
        pc.convertPostoCoord(ref x, ref z, ref fx, ref fz, false);
        Assert.Equal((6, 2), (x, z));
        fx = 25;
        pc.convertPostoCoord(ref x, ref z, ref fx, ref fz, false);
        Assert.Equal(2, x);

        x = 2;
        z = 7;
        pc.convertPostoCoord(ref x, ref z, ref fx, ref fz, true);
        Assert.Equal((25f, 25f), (fx, fz));
    }
}
