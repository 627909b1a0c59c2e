/*
 * Exercises the GamePlay scene in simulated frames. Screen-space drags on the joystick knob turn
 * and walk the player, and jump and hurdle checks pick the player's clips. Water scales
 * Time.timeScale, and animals and critters react to the player's distance and to elapsed time.
 * Tests place Game.Player directly to trigger the distance rules, step time with Host.Wait, then
 * read positions, WayPath state and the playing clip. The path tests set WayPath's start node or
 * path and enable it by hand.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>GamePlay: the joystick, the player's moves, the fleeing animals and the critters.</summary>
public class MovementTests
{
    // The knob sits at (112, 120) on screen; 48 pixels are one world unit at its depth.
    static Transform Knob => Game.Get("JoyStick").transform;

    static Animation PlayerClips => Game.Get("PlayerModel").GetComponent<Animation>();

    [Fact]
    public void DraggingTheKnobForwardWalksThePlayerAndReleasingSnapsItBack()
    {
        Game.Play(1);
        Vector3 rest = Knob.position;
        Host.Press(112f, 120f);
        Host.Move(112f, 200f);
        // An 80-pixel drag upward is 80 / 48, about 1.67 world units of knob travel.
        Assert.Equal(80f / 48f, Knob.position.y - rest.y, 3);
        Host.Wait(0.5f);
        // Half a second of forward input moves the player about three units along z with no
        // sideways drift.
        Assert.InRange(Game.Player.position.z, 2.5f, 3.5f);
        Assert.Equal(0f, Game.Player.position.x, 3);
        Assert.Equal("move", PlayerClips.playing);
        Host.Release();
        Assert.Equal(rest, Knob.position);

        Host.Press(112f, 120f);
        // A 48-pixel drag to the right turns the player towards +x. After a second the clip is
        // idle2 rather than move.
        Host.Move(160f, 120f);
        Host.Wait(1f);
        Assert.True(Game.Player.forward.x > 0.2f);
        Assert.Equal("idle2", PlayerClips.playing);
    }

    [Fact]
    public void TheKnobStaysWithinItsRadius()
    {
        Game.Play(1);
        Vector3 rest = Knob.position;
        Host.Press(300f, 300f);
        Host.Move(600f, 450f);
        // The drag is 300 by 150 pixels, about 7 world units. Yet the knob stops 3 units from
        // rest, and GetPosition reports a length of 2 at that limit.
        Assert.Equal(3f, Vector3.Distance(rest, Knob.position), 3);
        Assert.Equal(2f, Knob.GetComponent<JoyStick>().GetPosition().magnitude, 3);
    }

    [Fact]
    public void OnAndroidOnlyATouchThatBeginsOnTheKnobMovesIt()
    {
        Game.Play(1);
        Application.platform = RuntimePlatform.Android;
        Vector3 rest = Knob.position;
        // On Android a touch that starts at (300, 300), away from the knob, leaves it in place
        // when dragged. The radius test starts at the same point on the default platform and does
        // move the knob.
        Host.Press(300f, 300f);
        Host.Move(300f, 400f);
        Assert.Equal(rest, Knob.position);
        Host.Release();
        Host.Press(112f, 120f);
        Host.Move(112f, 168f);
        Assert.Equal(1f, Knob.position.y - rest.y, 3);
        Host.Release();
        Assert.Equal(rest, Knob.position);
    }

    [Fact]
    public void JumpFromTheKeyOrTheButtonLiftsThePlayer()
    {
        Game.Play(1);
        Host.Key("Jump");
        Assert.True(Game.Player.position.y > 0f);
        Assert.Equal("2LegsBiteAttack", PlayerClips.playing);
        Host.Wait(1f);
        Assert.Equal(0f, Game.Player.position.y);
        Host.Click("Jump");
        Assert.True(Game.Player.position.y > 0f);
    }

    [Fact]
    public void AHurdleAheadPlaysTheAttack()
    {
        Game.Play(1);
        // Nine units along z puts a hurdle ahead, so one frame of forward walking switches to the
        // attack clip.
        Game.Player.position = new Vector3(0f, 0f, 9f);
        Host.Press(112f, 120f);
        Host.Move(112f, 200f);
        Host.Wait(Host.FrameSeconds);
        Assert.Equal("attack", PlayerClips.playing);
    }

    [Fact]
    public void WaterSlowsTimeWhichRecoversInFourFramesAfter()
    {
        Game.Play(1);
        Game.Player.position = new Vector3(0f, 0f, -10f);
        Host.Wait(Host.FrameSeconds);
        // Standing at z = -10 counts as water. The time scale drops to 0.9 within one frame and
        // holds there.
        Assert.Equal(0.9f, Time.timeScale);
        Host.Wait(1f);
        Assert.Equal(0.9f, Time.timeScale);
        Game.Player.position = Vector3.zero;
        // After leaving the water the scale climbs back over several frames. It is still below 1
        // after three frames and reaches 1 after the fourth.
        Host.Wait(3 * Host.FrameSeconds);
        Assert.True(Time.timeScale < 1f);
        Host.Wait(Host.FrameSeconds);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void AnimalsFleeWithinTwentyAndStopWhenNoneIsWithinThirty()
    {
        Game.Play(1);
        GameObject stag = Game.Animal("STAG"), zebra = Game.Animal("ZEBRA");
        // At z = 11 only the stag reacts. Its path is on, it runs, and it has moved on to node 1
        // past z = 31, while the zebra's path stays off.
        Game.Player.position = new Vector3(0f, 0f, 11f);
        Host.Wait(1f);
        Assert.True(stag.GetComponent<WayPath>().enabled);
        Assert.Equal("run", Game.Clip(stag));
        Assert.Equal(1, stag.GetComponent<WayPath>().currentNodeIndex);
        Assert.True(stag.transform.position.z > 31f);
        Assert.False(zebra.GetComponent<WayPath>().enabled);

        Game.Player.position = new Vector3(0f, 0f, 55f);
        Host.Wait(Host.FrameSeconds);
        Assert.Equal("galop", Game.Clip(zebra));

        // At z = -40 no animal is near. The stag's path is switched off and both animals fall back
        // to idle clips.
        Game.Player.position = new Vector3(0f, 0f, -40f);
        Host.Wait(Host.FrameSeconds);
        Assert.False(stag.GetComponent<WayPath>().enabled);
        Assert.Equal("idle1", Game.Clip(stag));
        Assert.Equal("idleLookAround", Game.Clip(zebra));
    }

    [Fact]
    public void APathGoesNodeByNodeFromItsCustomStartAndWrapsToItsFirstNode()
    {
        Game.Start("GamePlay", ("Level", 1));
        GameObject stag = Game.Animal("STAG");
        WayPath path = stag.GetComponent<WayPath>();
        path.objectToMoveTowards = path.path.nodes[2];
        path.enabled = true;
        List<int> nodes = new List<int>();
        // The index is logged only when it changes, so the list holds the order of nodes reached
        // over 450 frames.
        for (int frame = 0; frame < 450; frame++)
        {
            Host.Wait(Host.FrameSeconds);
            if (nodes.Count == 0 || nodes.Last() != path.currentNodeIndex)
                nodes.Add(path.currentNodeIndex);
            Assert.InRange(stag.transform.position.x, -3.5f, 3.5f);
        }
        // Starting from node 2, the path runs 3, 0, 1 and back to 2, wrapping to its first node
        // after the last.
        Assert.Equal(new[] { 2, 3, 0, 1, 2 }, nodes.Take(5));
    }

    [Fact]
    public void AnOpenPathEndsAtItsLastNode()
    {
        Game.Start("GamePlay", ("Level", 1));
        GameObject stag = Game.Animal("STAG");
        WayPath path = stag.GetComponent<WayPath>();
        path.path.isCircular = false;
        path.objectToMoveTowards = path.path.nodes[3];
        path.enabled = true;
        Host.Wait(5f);
        // On an open path the index ends at 4, one past the last node 3. The animal then stops
        // there without an out-of-range error.
        Assert.Equal(4, path.currentNodeIndex);
        Vector3 at = stag.transform.position;
        Host.Wait(1f);
        Assert.Equal(at, stag.transform.position);
        Assert.DoesNotContain("IndexOutOfRange", Game.Log.ToString());
    }

    [Fact]
    public void ANewPathHoldsTheAnimalUntilItsStartNodeIsSet()
    {
        Game.Start("GamePlay", ("Level", 1));
        GameObject stag = Game.Animal("STAG");
        WayPath path = stag.GetComponent<WayPath>();
        path.enabled = true;
        Host.Wait(1f);
        WayPoints other = Game.Get("ZEBRAPath").GetComponent<WayPoints>();
        path.setNewPath(other);
        Vector3 at = stag.transform.position;
        Host.Wait(0.5f);
        // After setNewPath the animal holds still until setCustomStartNode names where to begin.
        Assert.Equal(at, stag.transform.position);
        path.setCustomStartNode(other.nodes[2].gameObject);
        Assert.Equal(2, path.currentNodeIndex);
        Host.Wait(0.5f);
        Assert.True(stag.transform.position.z > at.z + 1f);
    }

    [Fact]
    public void CrittersWanderWithTheirOwnClipsAndGoFourSecondsAfterKillTime()
    {
        Game.Start("GamePlay", ("Level", 1));
        GameObject[] critters = { Game.Get("Rabbit"), Game.Get("Turtle"), Game.Get("Spider") };
        Vector3[] from = critters.Select(c => c.transform.position).ToArray();
        Host.Wait(0.5f);
        Assert.Equal(new[] { "run", "run", "move" }, critters.Select(Game.Clip));
        // The checkpoints at 33.5 s and 34.5 s bracket the moment the critters are removed.
        Host.Wait(33f);
        Assert.All(critters.Zip(from), c => Assert.NotEqual(c.Second, c.First.transform.position));
        Assert.Equal(new[] { "idleEat", "idle1", "die" }, critters.Select(Game.Clip));
        // A UnityEngine.Object converts to false once destroyed, so true here means each critter
        // still exists.
        Assert.All(critters, c => Assert.True((bool)c));
        Host.Wait(1f);
        Assert.All(critters, c => Assert.False((bool)c));
    }
}
