/*
 * Drives the CSkill.Render movers in 0.02-second frames and checks where they end and how often
 * their end callbacks fire. At a speed of 2.5 per second, one frame moves 0.05 units, which is why
 * most position tolerances are about 0.06.
 */
using CSkill.Render;
using UnityEngine;
using Xunit;

public class RenderTests : EngineTest
{
    const float Dt = 0.02f;

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineLoop.Frame(Dt);
        }
    }

    [Fact]
    public void MoveToForwardEndsByDistanceOrTimeAndFliesUntilStop()
    {
        GameObject bolt = new GameObject("Bolt");
        RenderMoveToForward mover = bolt.AddComponent<RenderMoveToForward>();
        int ends = 0;
        mover.MoveTo(bolt, Vector3.zero, new Vector3(1, 0, 0), 2.5f, () => ends++);
        // 100 frames of 0.02 s at 2.5 per second move the bolt 5 units along +x.
        Frames(100);
        AssertNear(new Vector3(5, 0, 0), bolt.transform.position, 0.06f);
        mover.Stop();
        Frames(10);
        AssertNear(new Vector3(5, 0, 0), bolt.transform.position, 0.06f);
        // After Stop the position holds, and neither the plain move nor Stop has called the end
        // callback.
        Assert.Equal(0, ends);

        // This move must end once about 1 unit is covered, so x lands in [1, 1.06], at most one
        // 0.05 step past.
        mover.MoveToLimite(bolt, Vector3.zero, new Vector3(1, 0, 0), 2.5f, 1f, 0f, () => ends++);
        Frames(100);
        Assert.Equal(1, ends);
        Vector3 stop = bolt.transform.position;
        Assert.InRange(stop.x, 1f, 1.06f);
        AssertNear(new Vector3(stop.x, 0, 0), stop, 1e-4f);

        // This move must end by time: 0.4 s at 2.5 per second is 1 unit along +z, and gTotalTime
        // may overshoot by one frame.
        mover.MoveToLimite(bolt, Vector3.zero, new Vector3(0, 0, 1), 2.5f, 0f, 0.4f, () => ends++);
        Frames(100);
        Assert.Equal(2, ends);
        Assert.InRange(mover.gTotalTime, 0.4f, 0.43f);
        AssertNear(new Vector3(0, 0, 1), bolt.transform.position, 0.06f);
    }

    [Fact]
    public void PointToPointKeepsItsFirstHeadingAndArrives()
    {
        GameObject bolt = new GameObject("Bolt");
        RenderPointToPoint mover = bolt.AddComponent<RenderPointToPoint>();
        int ends = 0;
        Vector3 end = new Vector3(3, 0, 4);
        mover.MoveTo(bolt, Vector3.zero, end, 2.5f, () => ends++);
        // Right after MoveTo the heading is (3, 0, 4) normalised, which is (0.6, 0, 0.8).
        AssertNear(new Vector3(0.6f, 0, 0.8f), bolt.transform.forward, 1e-4f);
        mover.endPos = new Vector3(-3, 0, 4);
        Frames(50);
        mover.endPos = end;
        // endPos is moved for 50 frames and then put back, and the heading must not have changed.
        AssertNear(new Vector3(0.6f, 0, 0.8f), bolt.transform.forward, 1e-4f);
        Frames(100);
        Assert.Equal(1, ends);
        Assert.True(Vector3.Distance(bolt.transform.position, end) < 0.3f);
    }

    [Fact]
    public void PointToObjectHomesInOnAMovedEnd()
    {
        GameObject bolt = new GameObject("Bolt");
        RenderPointToObject mover = bolt.AddComponent<RenderPointToObject>();
        int ends = 0;
        mover.MoveTo(bolt, Vector3.zero, new Vector3(3, 0, 4), 2.5f, () => ends++);
        Frames(150);
        Assert.Equal(1, ends);
        Assert.True(Vector3.Distance(bolt.transform.position, new Vector3(3, 0, 4)) < 0.2f);

        mover.MoveTo(bolt, Vector3.zero, new Vector3(0, 0, 5), 2.5f, () => ends++);
        // 40 frames is 0.8 s, or 2 units toward (0, 0, 5), before the end is moved; the mover must
        // then reach the new end.
        Frames(40);
        Vector3 moved = new Vector3(-2, 1, 0);
        mover.UpEnd(moved);
        Frames(200);
        Assert.Equal(2, ends);
        Assert.True(Vector3.Distance(bolt.transform.position, moved) < 0.2f);
    }

    [Fact]
    public void TopFallGoesStraightWithoutTurning()
    {
        GameObject bolt = new GameObject("Bolt");
        RenderTopFallToObject mover = bolt.AddComponent<RenderTopFallToObject>();
        int ends = 0;
        mover.MoveTo(bolt, new Vector3(0, 5, 0), new Vector3(1, 0, 1), 2.5f, () => ends++);
        Frames(40);
        Assert.Equal(0, ends);
        Vector3 moved = new Vector3(2, 0, 0);
        mover.UpEnd(moved);
        Frames(200);
        Assert.Equal(1, ends);
        Assert.True(Vector3.Distance(bolt.transform.position, moved) < 0.2f);
        // The bolt must reach the moved end while its forward stays (0, 0, 1) to within 1e-6.
        AssertNear(new Vector3(0, 0, 1), bolt.transform.forward, 1e-6f);
    }
}
