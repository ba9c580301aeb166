/*
 * Checks what a hit does in Level 1: lost HP, a lost action carried off by a puce, blinking, and
 * the reload on the third hit. Each test gets a new instance with a freshly loaded level.
 * Random.InitState fixes which outcomes the random draws give, and HP is read from the enabled
 * images under HP.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HitTests
{
    private readonly GameObject _player;

    public HitTests()
    {
        Play.Load("Level 1");
        _player = GameObject.Find("Player");
    }

    private static int Hp()
    {
        // Counts only enabled images, so each hit shows as one fewer; a full bar reads 3.
        return GameObject.Find("HP").GetComponentsInChildren<Image>().Count(i => i.enabled);
    }

    /// <summary>
    /// Stands in the turtle's droplets until one hits; with seed 4 the hit takes the attack and the
    /// puce lands to the right.
    /// </summary>
    private Puce HitByDroplet()
    {
        Random.InitState(4);
        _player.transform.position = new Vector3(33, 0.5f, 0);
        Play.Until(() => GameObject.Find("puce(Clone)") != null);
        return GameObject.Find("puce(Clone)").GetComponent<Puce>();
    }

    [Fact]
    public void HitCostsHpAndActionBlinksAndSpawnsAFleeingPuce()
    {
        Puce puce = HitByDroplet();
        Assert.Equal(2, Hp());
        Assert.False(GameObject.Find("HP3").GetComponent<Image>().enabled);
        Assert.Equal("attack", puce.flag.sprite.name);
        Play.Do("1 Fire1=1");
        // The attack action is gone, so Fire1 brings no slash.
        Assert.Null(GameObject.Find("slash(Clone)"));

        var shown = new HashSet<bool>();
        for (int i = 0; i < 45; i++)
        {
            Play.Do("1");
            shown.Add(_player.GetComponent<SpriteRenderer>().enabled);
        }
        // Seeing both true and false within 45 frames means the sprite blinked; a little later it
        // must be back on.
        Assert.Equal(2, shown.Count);
        Play.Do("10");
        Assert.True(_player.GetComponent<SpriteRenderer>().enabled);

        // Out of the droplets' way, to the left; the puce flees right.
        Play.Do("70 Horizontal=-1");
        float x = puce.transform.position.x;
        for (int i = 0; i < 1000; i++)
        {
            Play.Do("1");
            Assert.InRange(puce.GetComponent<Rigidbody2D>().velocity.magnitude, 0, puce.Speed + 1e-4f);
        }
        Assert.True(puce.transform.position.x > x + 5);
    }

    [Fact]
    public void TouchingThePuceGivesTheActionAndHpBack()
    {
        HitByDroplet();
        Play.Until(() => GameObject.Find("puce(Clone)") == null, "1 Horizontal=1", 100);
        Assert.Equal(3, Hp());
        Play.Do("1 Fire1=1");
        Assert.NotNull(GameObject.Find("slash(Clone)"));
    }

    [Fact]
    public void ThirdHitReloadsTheLevelWithFullHp()
    {
        // With seed 1 no puce lands on the player, so the trident hits it each time it is hurtable.
        Random.InitState(1);
        _player.transform.position = new Vector3(20.5f, 0.5f, 0);
        var hits = new List<int>();
        // The loop ends once the player object is gone from Engine.Objects, as on the reload;
        // reaching frame 300 fails the test.
        for (int frame = 0, hp = 3; Engine.Objects.Contains(_player); frame++)
        {
            Assert.True(frame < 300);
            Play.Do("1 Horizontal=1");
            // A frame counts as a hit only when HP fell while the player still exists; hp is then
            // refreshed for the next frame.
            if (Engine.Objects.Contains(_player) && Hp() < hp)
                hits.Add(frame);
            hp = Hp();
        }
        Assert.Equal(3, hits.Count);
        // Skip(1).Zip pairs each hit with the one before: hits at 10, 60 and 115 give gaps of 50
        // and 55, both allowed.
        Assert.All(hits.Skip(1).Zip(hits), pair => Assert.True(pair.First - pair.Second >= 50));
        Assert.Equal("Level 1", Engine.SceneName);
        Assert.Equal(3, Hp());
    }

    [Fact]
    public void HitsNeverTakeBothLeftAndRight()
    {
        // Each of the 40 seeds starts from a reloaded level, played for one frame before seeding.
        for (int seed = 0; seed < 40; seed++)
        {
            Play.Load("Level 1");
            Play.Do("1");
            Random.InitState(seed);
            for (int hit = 0; hit < 2; hit++)
            {
                GameObject.Find("Player").GetComponent<ChatracterController>().takeDamage();
                Play.Do("60");
            }
            // A puce still out there carries an action the player lacks.
            var lost = Engine.Objects.Where(o => o.name == "puce(Clone)").Select(o => o.GetComponent<Puce>().Action.name).ToList();
            Assert.False(lost.Contains("left") && lost.Contains("right"), "seed " + seed);
        }
    }
}
