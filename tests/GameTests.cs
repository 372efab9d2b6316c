/*
 * These tests drive the game only through text commands given to Program.Run, then check what the
 * scene holds: object positions, sprite names, GUIText counts and component fields. Each test
 * starts from Load or Level, so it does not depend on the scene another test left behind. Program,
 * Engine and GameObject.Find are all reached statically, so every test shares one global game
 * state. The assembly attribute makes the tests run one at a time, so they never overlap on that
 * state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Runs the commands one after another. Each command acts on the state the earlier ones left,
    /// so their order is part of the test. An empty list does nothing.
    /// </summary>
    static void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Run(command);
        }
    }

    /// <summary>
    /// A scene with the mouse button up, whatever a failed test left held.
    /// </summary>
    static void Load(string level)
    {
        Program.Load(level);
        Play("up");
    }

    /// <summary>
    /// The level, once the cooldowns that earlier drops left in the statics have run out.
    /// </summary>
    static void Level()
    {
        Load("level");
        // Eleven seconds matches the greying seen in the drop test: icons are still grey six
        // seconds after a drop and back to normal by eleven.
        Play("wait 11");
    }

    static Vector3 At(string name)
    {
        // Expects exactly one object with this name to exist. It reads the transform without
        // checking the lookup first.
        return GameObject.Find(name).transform.position;
    }

    static GameObject[] Named(string name)
    {
        // Searches every object in Engine.objects, not just the first match. This is how the
        // stacked icons, which share one name, can be counted.
        return Engine.objects.Where(go => go.name == name).ToArray();
    }

    static string SpriteOf(GameObject go)
    {
        return go.GetComponent<SpriteRenderer>().sprite.name;
    }

    [Fact]
    public void ClickingPlayLoadsTheLevel()
    {
        Load("menu");
        Play("down 0 0", "up");
        Assert.NotNull(GameObject.Find("ZombieManager"));
        Assert.Null(GameObject.Find("Play"));
    }

    [Fact]
    public void TheTitleSlidesToItsSpotAndStops()
    {
        Load("menu");
        Play("wait 1");
        // After one second the title is at y = 5.92, and by six seconds it rests at (0, 3, 0). So
        // it moves, then stays put.
        Assert.Equal(5.92, At("Title").y, 2);
        Play("wait 5");
        Assert.Equal(new Vector3(0, 3, 0), At("Title"));
    }

    [Fact]
    public void LevelStartStacksEachKindAndShowsItsCount()
    {
        Level();
        for (int kind = 0; kind < 3; kind++)
        {
            // The kinds are stacked by their index. Kind 0 has 3 icons at x = -6, kind 1 has 2 at
            // x = -4 and kind 2 has 1 at x = -2, all at y = -6.
            Assert.Equal(3 - kind, Named("icon" + kind).Length);
            Assert.All(Named("icon" + kind), icon => Assert.Equal(new Vector3(-6 + 2 * kind, -6, 0), icon.transform.position));
            Assert.Equal((3 - kind).ToString(), GameObject.Find("count" + kind).GetComponent<GUIText>().text);
        }
    }

    [Fact]
    public void AnIconDroppedOnTheStartSpotPlacesItsZombie()
    {
        Level();
        // The drag picks up kind 0 at its stack (-6, -6) and releases it on the start spot (-6,
        // 0). Afterwards one fewer icon is left and the rest turn grey.
        Play("down -6 -6", "move -6 0", "up");
        Assert.Equal(new Vector3(-6, 0, 0), At("zombie0"));
        Assert.Equal("2", GameObject.Find("count0").GetComponent<GUIText>().text);
        Assert.Equal(2, Named("icon0").Length);
        Assert.All(Named("icon0"), icon => Assert.Equal("grey", SpriteOf(icon)));
        Play("wait 6");
        Assert.All(Named("icon0"), icon => Assert.Equal("grey", SpriteOf(icon)));
        Play("wait 5");
        Assert.All(Named("icon0"), icon => Assert.Equal("icon0", SpriteOf(icon)));
    }

    [Fact]
    public void AnIconDroppedAwayFromTheSpotSnapsBack()
    {
        Level();
        // The drag passes over the start spot but is released at (-6, 3). The expected "2" is kind
        // 1's starting count, so a miss uses nothing up.
        Play("down -4 -6", "move -6 0", "move -6 3", "up");
        Assert.All(Named("icon1"), icon => Assert.Equal(new Vector3(-4, -6, 0), icon.transform.position));
        Assert.Null(GameObject.Find("zombie1"));
        Assert.Equal("2", GameObject.Find("count1").GetComponent<GUIText>().text);
    }

    [Fact]
    public void AGreyedKindCannotBeDragged()
    {
        Level();
        // Repeats the first drag while kind 0 is still grey. The icons must stay at their stack.
        Play("down -6 -6", "move -6 0", "up", "down -6 -6", "move -3 -3");
        Assert.All(Named("icon0"), icon => Assert.Equal(new Vector3(-6, -6, 0), icon.transform.position));
        Play("up", "wait 6");
    }

    [Fact]
    public void AZombieTurnsAtACornerAndBackAtADeadEnd()
    {
        Level();
        Play("down -4 -6", "move -6 0", "up", "wait 1");
        Assert.Equal(-4, At("zombie1").x, 1);
        // Clicking (0, 1.5) chooses the other way at the crossing, just as (0, -1.5) picks
        // downward in the crossing test.
        Play("wait 4", "down 0 1.5", "up", "wait 2.5");
        Assert.Equal(4, At("zombie1").y);
        Assert.InRange(At("zombie1").x, 1, 2);
        Play("wait 4");
        Assert.InRange(At("zombie1").x, 5.5, 6.5);
    }

    [Fact]
    public void AtACrossingTheZombieWaitsForTheClickedWay()
    {
        Level();
        Play("down -6 -6", "move -6 0", "up", "wait 2");
        float inside = At("zombie0").x;
        Play("wait 1");
        // The zombie moves one unit along x in one second, so it has not yet stopped before the
        // crossing.
        Assert.Equal(inside + 1, At("zombie0").x, 1);
        Play("wait 2");
        Assert.Equal(new Vector3(0, 0, 0), At("zombie0"));
        Assert.NotNull(GameObject.Find("btU"));
        Assert.NotNull(GameObject.Find("btD"));
        Assert.Null(GameObject.Find("btL"));
        Assert.Null(GameObject.Find("btR"));
        // Only btU and btD exist at the crossing (0, 0). Clicking below picks down and removes
        // both buttons.
        Play("down 0 -1.5", "up", "wait 0.5");
        Assert.Null(GameObject.Find("btU"));
        Assert.Null(GameObject.Find("btD"));
        Assert.Equal(0, At("zombie0").x);
        Assert.InRange(At("zombie0").y, -1.1, -1);
    }

    [Fact]
    public void APowerUpDroppedOnATileAppearsThere()
    {
        Level();
        Play("down 2 -6", "move 4 -4");
        // While a power-up is dragged, every tile tagged "way" is tinted. The tint is taken off
        // again on release.
        Assert.All(GameObject.FindGameObjectsWithTag("way"), way => Assert.Equal(new Color(255, 255, 0), way.GetComponent<SpriteRenderer>().color));
        Play("up");
        Assert.All(GameObject.FindGameObjectsWithTag("way"), way => Assert.Equal(new Color(255, 255, 255), way.GetComponent<SpriteRenderer>().color));
        Assert.Equal(new Vector3(4, -4, 0), At("speed"));
        Assert.Equal("grey", SpriteOf(GameObject.Find("lifeIcon")));
        Play("wait 3");
        Assert.Equal("grey", SpriteOf(GameObject.Find("lifeIcon")));
        Play("wait 3");
        Assert.Equal("lifeIcon", SpriteOf(GameObject.Find("lifeIcon")));
    }

    [Fact]
    public void APowerUpDroppedOffThePathSnapsBack()
    {
        Level();
        Play("down 4 -6", "move 4 -4", "move 6 -2", "up");
        // The drop at (6, -2) is off the path, so the life icon goes back to (4, -6) and no heal
        // object is made.
        Assert.Equal(new Vector3(4, -6, 0), At("lifeIcon"));
        Assert.Null(GameObject.Find("heal"));
    }

    [Fact]
    public void ASpeedPowerUpQuadruplesTheSpeed()
    {
        Level();
        Play("down 2 -6", "move 4 -4", "up", "down -6 -6", "move -6 0", "up", "wait 5", "down 0 -1.5", "up", "wait 4");
        Assert.Null(GameObject.Find("speed"));
        Assert.Equal(8, GameObject.Find("zombie0").GetComponent<ZombiesBehaviour>().speed);
    }

    [Fact]
    public void ALifePowerUpFillsTheLifeBar()
    {
        Level();
        Play("down -2 -6", "move -6 0", "up", "wait 8", "down 0 1.5", "up", "wait 8.6", "down 4 -6", "move 4 4", "up");
        BarraLife life = GameObject.Find("life").GetComponent<BarraLife>();
        Assert.True(life.life < 1);
        // Runs single frames until the heal object is gone, up to a limit of 500. If it never
        // goes, the loop still ends and the following assert fails.
        for (int frame = 0; frame < 500 && GameObject.Find("heal") != null; frame++)
        {
            Engine.Frame();
        }
        Assert.Null(GameObject.Find("heal"));
        Assert.Equal(1, life.life);
        Assert.Equal(1, life.transform.localScale.x);
    }

    [Fact]
    public void TheTurretShootsOnceACooldownUntilTheZombieIsGone()
    {
        Level();
        Play("down -6 -6", "move -6 0", "up", "wait 5", "down 0 1.5", "up", "wait 4.2");
        // At 4.2 seconds one missile is in flight. By 4.6 it has hit: the cooldown bar has grown,
        // the zombie plays its hit clip and the life bar is at half.
        Assert.Single(Named("missile"));
        Transform bar = GameObject.Find("cooldown").transform;
        float filled = bar.localScale.y;
        Play("wait 0.4");
        Assert.Empty(Named("missile"));
        Assert.True(bar.localScale.y > filled);
        Assert.Equal("default0r", GameObject.Find("zombie0").GetComponent<Animator>().clip);
        Assert.Equal(0.5, GameObject.Find("life").transform.localScale.x, 2);
        Play("wait 1");
        Assert.Null(GameObject.Find("zombie0"));
    }

    [Fact]
    public void PauseFreezesTheZombieUntilPressedAgain()
    {
        Level();
        Play("down -6 -6", "move -6 0", "up", "key P", "wait 1");
        Vector3 paused = At("zombie0");
        Play("key Space", "wait 1");
        // While paused, the zombie stays at its drop spot. After Space it moves on and reaches x =
        // -4 a second later.
        Assert.Equal(new Vector3(-6, 0, 0), paused);
        Assert.Equal(-4, At("zombie0").x, 1);
    }
}
