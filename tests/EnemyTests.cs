/*
 * Checks three Level 1 enemies by stepping frames through Play and reading positions and
 * components back. xUnit builds a new instance per test, so each test starts from a freshly loaded
 * level.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    public EnemyTests()
    {
        Play.Load("Level 1");
    }

    [Fact]
    public void TurtleShootsADropletRightEveryFiveSeconds()
    {
        float start = Time.time;
        // Takes the newest droplet listed, so a changed result marks the next shot.
        GameObject Droplet() => Engine.Objects.LastOrDefault(o => o.name == "droplet(Clone)");
        Play.Until(() => Droplet() != null, "1", 60);
        Assert.InRange(Time.time - start, 0.88f, 0.96f);
        GameObject first = Droplet();
        float x = first.transform.position.x;
        Play.Until(() => Droplet() != first, "1", 260);
        Assert.InRange(Time.time - start, 5.88f, 5.96f);
        Assert.True(first.transform.position.x > x + 9);
        // Until fails if the first droplet is still listed after 10 frames.
        Play.Until(() => !Engine.Objects.Contains(first), "1", 10);
    }

    [Fact]
    public void FloatingFishStaysWithinFiveUnitsAndTurnsAtTheGround()
    {
        Transform fish = GameObject.Find("FloatingFish").transform;
        float start = fish.position.y, min = start, max = start;
        for (int i = 0; i < 1000; i++)
        {
            Play.Do("1");
            min = System.Math.Min(min, fish.position.y);
            max = System.Math.Max(max, fish.position.y);
        }
        Assert.InRange(max, start + 4.9f, start + 5.03f);
        Assert.InRange(min, 1.1f, 1.3f);
    }

    [Fact]
    public void TridentRebuildsItsColliderEachFrame()
    {
        GameObject trident = GameObject.Find("Trident");
        var seen = new HashSet<PolygonCollider2D>();
        for (int i = 0; i < 5; i++)
        {
            Play.Do("1");
            // Assert.Single demands exactly one collider, and seen.Add returns false for an
            // instance already seen, so each frame must bring a new collider.
            Assert.True(seen.Add(Assert.Single(trident.GetComponentsInChildren<PolygonCollider2D>())));
        }
    }
}
