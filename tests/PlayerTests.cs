/*
 * Checks the player in Level 1 by feeding Horizontal, Vertical and Fire1 through Play frame by
 * frame: running, jumping, wall grabs, slashing and stomping the fish, the fish's patrol and the
 * door to End. Each test gets a new instance, so the level and player transform from the
 * constructor are its own.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    private readonly Transform _player;

    public PlayerTests()
    {
        Play.Load("Level 1");
        _player = GameObject.Find("Player").transform;
    }

    [Fact]
    public void RunsCappedFacesItsWayAndStopsWhenReleased()
    {
        float x = _player.position.x;
        for (int i = 0; i < 25; i++)
        {
            Play.Do("1 Horizontal=1");
            // Each frame may advance at most 5 * fixedDeltaTime, which is 0.1 units at 0.02 s and
            // caps the run at 5 units per second; the player must never move back.
            Assert.InRange(_player.position.x - x, 0, 5 * Time.fixedDeltaTime + 1e-4f);
            x = _player.position.x;
        }
        Assert.True(x > 1.5f);
        Assert.False(_player.GetComponent<SpriteRenderer>().flipX);
        Play.Do("20 Horizontal=-1");
        Assert.True(_player.GetComponent<SpriteRenderer>().flipX);
        x = _player.position.x;
        Play.Do("10");
        // Ten frames with no input must leave x exactly unchanged, so the player stops at once on
        // release.
        Assert.Equal(x, _player.position.x);
    }

    [Fact]
    public void JumpsAndLandsLowerWhenReleasedEarly()
    {
        Play.Do("1");
        var states = new List<string> { _player.GetComponent<Animator>().stateName };
        // Jump holds Vertical for the first held of 100 frames, keeps the highest y, logs each
        // Animator state change, and requires landing back at y 0.5 to two decimals.
        float Jump(int held)
        {
            float top = 0;
            for (int i = 0; i < 100; i++)
            {
                Play.Do(i < held ? "1 Vertical=1" : "1");
                top = System.Math.Max(top, _player.position.y);
                if (states.LastOrDefault() != _player.GetComponent<Animator>().stateName)
                    states.Add(_player.GetComponent<Animator>().stateName);
            }
            Assert.Equal(0.5f, _player.position.y, 2);
            return top;
        }
        float high = Jump(40);
        Assert.Equal(new[] { "Idle", "Jump1", "Jump2", "Jump3", "Idle" }, states);
        // A four-frame press must peak more than a unit below the 40-frame one.
        Assert.True(Jump(4) < high - 1);
    }

    [Fact]
    public void GrabsTheWallAndJumpsOff()
    {
        Play.Do("30 Horizontal=-1", "12 Horizontal=-1 Vertical=1", "30 Horizontal=-1");
        Vector3 held = _player.position;
        Play.Do("20 Horizontal=-1");
        // The exact same position after 20 more frames, above y 1, shows the player hanging rather
        // than sliding.
        Assert.True(held.y > 1);
        Assert.Equal(held, _player.position);
        Play.Do("6 Horizontal=-1 Vertical=1");
        Assert.True(_player.position.x > held.x + 0.2f && _player.position.y > held.y + 0.2f);
    }

    [Fact]
    public void SlashDestroysTheFishLeavesAPoufAndWaitsForItsCooldown()
    {
        // No attack in the first half second.
        Play.Do("30");
        _player.position = GameObject.Find("Fish").transform.position - new Vector3(1.6f, 0, 0);
        Play.Do("1 Fire1=1");
        Assert.Equal(_player.Find("AttackRight").position, GameObject.Find("slash(Clone)").transform.position);
        Play.Do("11");
        Assert.Null(GameObject.Find("Fish"));
        Assert.Null(GameObject.Find("slash(Clone)"));
        Assert.NotNull(GameObject.Find("pouf(Clone)"));
        // A second Fire1 straight after the first brings no slash while the cooldown runs.
        Play.Do("1 Fire1=1");
        Assert.Null(GameObject.Find("slash(Clone)"));
        Play.Do("20");
        Assert.Null(GameObject.Find("pouf(Clone)"));

        Play.Do("1 Horizontal=-1", "1 Fire1=1");
        Assert.Equal(_player.Find("AttackLeft").position, GameObject.Find("slash(Clone)").transform.position);
    }

    [Fact]
    public void StompingTheFishDestroysIt()
    {
        _player.position = GameObject.Find("Fish").transform.position + new Vector3(0.3f, 2.5f, 0);
        Play.Do("40");
        Assert.Null(GameObject.Find("Fish"));
        // HP still at 3 means landing on the fish costs nothing.
        Assert.Equal(3, GameObject.Find("HP").GetComponentsInChildren<UnityEngine.UI.Image>().Count(i => i.enabled));
    }

    [Fact]
    public void FishWalksItsLedgeAndTurnsAtEachEnd()
    {
        Transform fish = GameObject.Find("Fish").transform;
        float min = fish.position.x, max = min;
        for (int i = 0; i < 600; i++)
        {
            float x = fish.position.x;
            Play.Do("1");
            // flipX must be true exactly on frames where the fish moved left; a frame without
            // motion requires false.
            Assert.Equal(fish.position.x < x, fish.GetComponent<SpriteRenderer>().flipX);
            min = System.Math.Min(min, fish.position.x);
            max = System.Math.Max(max, fish.position.x);
        }
        Assert.InRange(min, 4.4f, 4.6f);
        Assert.InRange(max, 9.4f, 9.6f);
    }

    [Fact]
    public void DoorLoadsTheEnd()
    {
        _player.position = new Vector3(43, 0.5f, 0);
        Play.Do("40 Horizontal=1");
        Assert.Equal("End", Engine.SceneName);
    }
}
