// Jobs 20 to 25 (Motorway Mayhem), played through level 2. Runs that meet traffic first move the
// player off the road to x 0, so only the cars and coins a test moves there reach it.
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MotorwayTests
{
    /// <summary>
    /// Finds the player's clone; throws if that car was not spawned.
    /// </summary>
    static GameObject Player(int car = 1) { return Game.Find("motorwayCar" + car + "(Clone)"); }

    /// <summary>Clicks Ready and moves the player off the road.</summary>
    static Game Ready(int car = 1, params (string, int)[] prefs)
    {
        // Current Car is appended after any given prefs, and Game saves them in that order.
        var g = new Game("2", prefs.Append(("Current Car", car)).ToArray());
        g.Do("click Ready", "move motorwayCar" + car + "(Clone) 0 0 0");
        return g;
    }

    static void TakeCoins(Game g, int n)
    {
        // Each round puts the coin on the player and waits 0.04 seconds, so the pickup is seen
        // before the next round.
        for (int i = 0; i < n; i++)
            g.Do("move Coin 0 0 0", "wait 0.04");
    }

    /// <summary>Drives a traffic car that crashes (Car1 to Car6) into the player, as a fresh overlap.</summary>
    static string Hit(Game g)
    {
        string car;
        // Waits in 0.1-second steps until a traffic clone named Car1 to Car6 exists; the loop has
        // no limit.
        while ((car = Engine.Objects.Select(o => o.name).FirstOrDefault(n => Regex.IsMatch(n, @"^Car[1-6]\(Clone\)$"))) == null)
            g.Do("wait 0.1");
        // The car is moved to z 50 for a frame before coming back, so the hit is a new overlap
        // rather than one that never ended.
        return g.Do("move " + car + " 0 0 50", "wait 0.02", "move " + car + " 0 0 0", "wait 0.04");
    }

    [Fact]
    public void TouchesAndJoystickButtonsMoveTheCarAcrossLanes()
    {
        using var g = new Game("2", ("Current Car", 1));
        // Half a second of left touch leaves x at 65, to one decimal place. Then 0.2 seconds of
        // JoystickButton5 takes it to 69, and after release it stays there.
        g.Do("touch 100 100", "wait 0.5", "release");
        Assert.Equal(65, Player().transform.position.x, 1);
        g.Do("key JoystickButton5", "wait 0.2");
        Assert.Equal(69, Player().transform.position.x, 1);
        g.Do("release", "wait 0.2");
        Assert.Equal(69, Player().transform.position.x, 1);
    }

    [Theory]
    [InlineData(100, 52.1, 52.5)]
    [InlineData(700, 97.5, 97.9)]
    public void TheCarStopsAtTheOuterLanes(int touchX, float min, float max)
    {
        using var g = new Game("2", ("Current Car", 1));
        // Three seconds of holding either side ends within 0.4 of the outer lanes at 52.5 and
        // 97.5.
        g.Do("touch " + touchX + " 100", "wait 3");
        Assert.InRange(Player().transform.position.x, min, max);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TheCarDoesNotMoveWhileCrashedOrPaused(bool crash)
    {
        // A crash needs Ready and a hit, while a pause needs only the button. Either way, a
        // half-second touch afterwards leaves x unchanged.
        using var g = crash ? Ready() : new Game("2", ("Current Car", 1));
        float x = Player().transform.position.x;
        Assert.Contains(crash ? "Game Over!" : "Paused", crash ? Hit(g) : g.Do("click pause"));
        g.Do("touch 700 100", "wait 0.5");
        Assert.Equal(x, Player().transform.position.x);
    }

    [Fact]
    public void TrafficDrivesAtTheCoinSpeedInAColourAndVanishesAtDestroyWall()
    {
        using var g = Ready();
        var car = Engine.Objects.First(o => o.name.EndsWith("(Clone)") && o.name.StartsWith("Car"));
        Assert.Matches(@"material (Red|Blue|Green|Yellow|Black|White) ", g.Do("wait 0.02", "show " + car.name));
        float z = car.transform.position.z;
        g.Do("wait 0.2");
        // In 0.2 seconds the car moves 3 units down z, to three decimal places. Two seconds later
        // it no longer tests true.
        Assert.Equal(z - 3, car.transform.position.z, 3);
        g.Do("wait 2");
        Assert.False(car);
    }

    [Theory]
    [InlineData(2, 1, 1.4)]
    [InlineData(3, 2, 1.4)]
    [InlineData(5, 2, 1.2)]
    [InlineData(10, 3, 1.0)]
    [InlineData(15, 3, 0.8)]
    public void WavesGrowAndComeSoonerAsTheScoreRises(int coins, int size, double gap)
    {
        using var g = Ready();
        TakeCoins(g, coins);
        var waves = new System.Collections.Generic.List<(int frame, float[] lanes)>();
        // Watches up to 200 frames of 0.02 seconds for clones standing at z 20 and keeps the first
        // two frames that have any. For 10 coins, the second wave should fill 3 lanes and come 1.0
        // to 1.03 seconds after the first.
        for (int f = 0; waves.Count < 2 && f < 200; f++)
        {
            g.Do("wait 0.02");
            var lanes = Engine.Objects.Where(o => o.name.EndsWith("(Clone)") && o.transform.position.z == 20).Select(o => o.transform.position.x).ToArray();
            if (lanes.Length > 0)
                waves.Add((f, lanes));
        }
        Assert.Equal(size, waves[1].lanes.Distinct().Count());
        Assert.InRange((waves[1].frame - waves[0].frame) * 0.02, gap, gap + 0.03);
    }

    [Fact]
    public void NoLaneComesTwiceInAWave()
    {
        using var g = Ready();
        var spawn = Game.Find("motorwaySpawn").GetComponent<motorwaySpawn>();
        // Three calls of randomizer per wave give three different spawnPoint values, checked over
        // a thousand waves.
        for (int wave = 0; wave < 1000; wave++)
        {
            var lanes = new int[3];
            for (int i = 0; i < 3; i++)
            {
                spawn.randomizer();
                lanes[i] = spawn.spawnPoint;
            }
            Assert.Equal(3, lanes.Distinct().Count());
        }
    }

    [Fact]
    public void ACoinComesDownALaneAndTakingItScoresAndSpeedsUp()
    {
        using var g = Ready();
        var coin = Game.Find("Coin").transform;
        // The coin's x is one of nine lanes 5.625 apart, from 52.5 to 97.5. The invariant culture
        // keeps the decimal point a dot.
        Assert.Matches(@"^(52\.5|58\.125|63\.75|69\.375|75|80\.625|86\.25|91\.875|97\.5)$", coin.position.x.ToString(System.Globalization.CultureInfo.InvariantCulture));
        string taken = g.Do("move Coin 0 0 0", "wait 0.04");
        Assert.Contains("sound: ScoreSound", taken);
        Assert.Contains("text: ScoreText: Score: 1", taken);
        // One coin sets carSpeed to 0.325, to four decimal places.
        Assert.Equal(0.325f, coinSpawn.carSpeed, 4);
        // Within eight seconds the coin has come round to z 15 to 20, at y 0.
        g.Do("wait 8");
        Assert.InRange(coin.position.z, 15, 20);
        Assert.Equal(0, coin.position.y);
    }

    [Fact]
    public void ACoinCountsOncePerPickupAndNotAfterACrash()
    {
        using var g = Ready();
        TakeCoins(g, 1);
        // A second after the pickup the score text still reads 1, so the coin counted once.
        Assert.Matches(@"(?m)Score: 1\r?$", g.Do("wait 1"));
        Hit(g);
        // After the crash, putting the coin on the player leaves the score text at 1.
        Assert.Matches(@"(?m)Score: 1\r?$", g.Do("move Coin 0 0 0", "wait 0.1"));
    }

    [Fact]
    public void HittingTrafficCostsStrengthAndEndsTheRunWhenItIsUsedUp()
    {
        using var g = Ready(3);
        // Car 3 survives the first hit with a crash sound, and an immediate second hit plays no
        // sound. After a second's wait, a third hit ends the run with the crash menu.
        string first = Hit(g);
        Assert.Contains("sound: CrashSound", first);
        Assert.DoesNotContain("Game Over!", first);
        Assert.DoesNotContain("sound:", Hit(g));
        g.Do("wait 1");
        string last = Hit(g);
        Assert.Contains("text: GameText: Game Over!", last);
        Assert.Contains("buttons: Return to Menu | Restart", last);
    }

    [Theory]
    [InlineData("Return to Menu", 1, 0, 2)]
    [InlineData("Restart", 5, 2, 5)]
    public void AfterACrashTheBestScoreIsSavedOnlyWhenBeatenAndCoinsAreBanked(string button, int best, int level, int saved)
    {
        // Two coins beat a best of 1, saving 2, but not a best of 5. Either way the coins are
        // banked, so 10 becomes 12.
        using var g = Ready(1, ("Motorway Score", best), ("Total Coins", 10));
        TakeCoins(g, 2);
        Hit(g);
        string next = g.Do("click " + button);
        Assert.Contains("level: " + level, next);
        Assert.Equal(saved, PlayerPrefs.GetInt("Motorway Score"));
        Assert.Equal(12, PlayerPrefs.GetInt("Total Coins"));
        // The next run starts with no crash menu.
        if (level == 0)
            next = g.Do("click Play", "click Motorway Mayhem");
        // From the menu the mode must be chosen again. Only the output from the level-2 load
        // onwards is searched for Restart.
        Assert.DoesNotContain("Restart", next.Substring(next.IndexOf("level: 2")));
    }

    [Fact]
    public void TheRoadScrollsIsRenewedAtDestroyRoadWallAndItsTexturesAnimate()
    {
        using var g = new Game("2", ("Current Car", 1));
        var road = Game.Find("Road(Clone)");
        // Both the road surface and the verge show one of their numbered textures.
        Assert.Matches(@"(?s)texture Motorway\d.*texture Grass\d", g.Do("wait 1", "show RoadSurface", "show Verge"));
        // One second of 50 frames, at 0.15 each, moves the road from z 20 to 12.5.
        Assert.Equal(20 - 0.15 * 50, road.transform.position.z, 3);
        // After 3.7 more seconds the road has been destroyed, and a new sand piece stands at z 18
        // to 20.
        g.Do("wait 3.7");
        Assert.False(road);
        Assert.InRange(Game.Find("Road/Sand Clone").transform.position.z, 18, 20);
        // Over fifty single frames, the road surface shows all six Motorway textures.
        var textures = Enumerable.Range(0, 50).Select(i => Regex.Match(g.Do("wait 0.02", "show RoadSurface"), @"texture (\w+)").Groups[1].Value);
        Assert.Equal(Enumerable.Range(1, 6).Select(n => "Motorway" + n), textures.Distinct().OrderBy(t => t));
    }

    /// <summary>
    /// The pace falls by 0.025 at 3, 5, 8, 11 and 14 coins, and stays at 0.01 from 17 coins on.
    /// </summary>
    [Theory]
    [InlineData(0, 0.15)]
    [InlineData(3, 0.125)]
    [InlineData(5, 0.1)]
    [InlineData(8, 0.075)]
    [InlineData(11, 0.05)]
    [InlineData(14, 0.025)]
    [InlineData(17, 0.01)]
    [InlineData(20, 0.01)]
    public void TheTexturesPaceFollowsTheCoinScore(int coins, float timeBetween)
    {
        using var g = Ready();
        TakeCoins(g, coins);
        Assert.Equal(timeBetween, motorwaySpeed.timeBetween);
    }
}
