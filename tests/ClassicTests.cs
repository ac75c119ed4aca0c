// Level 1, Classic (jobs 12 to 19), played through the example; the car starts at (75, 4, 20) facing
// the coin Coin1 (75, 4, 45.5), the parked Car1 (75, 4, 75) and the north wall (z 150).
using System.Linq;
using UnityEngine;
using Xunit;

public class ClassicTests
{
    /// <summary>
    /// Looks up the spawned player car by its clone name; Game.Find uses First, so it throws if
    /// that car was never spawned.
    /// </summary>
    static Transform Car(int n) { return Game.Find("classicCar" + n + "(Clone)").transform; }

    /// <summary>
    /// Counts lines equal to the given text, splitting on newline only, so a line with a trailing
    /// carriage return would not be counted.
    /// </summary>
    static int Lines(string output, string line) { return output.Split('\n').Count(l => l == line); }

    // Job 12, and the strength rule: each hit but the last is survived, and a hit within a second of
    // a survived one is ignored.
    [Theory]
    [InlineData(1, 20, 1)]
    [InlineData(2, 25, 1)]
    [InlineData(3, 20, 2)]
    [InlineData(4, 30, 2)]
    [InlineData(5, 25, 3)]
    public void SelectedCarIsSpawnedWithItsSpeedAndStrength(int car, int speed, int strength)
    {
        using var g = new Game("1", ("Current Car", car));
        string name = "classicCar" + car + "(Clone)";
        Assert.Equal(new Vector3(75, 4, 20), Car(car).position);
        Assert.Equal(speed, classicSpeed.playerSpeed);
        // Each survived hit drives into the parked Car1 at z 75 and pulls away to (30, 4, 110). It
        // then waits 1.1 seconds, so the next hit falls outside the one-second grace, and returns
        // to the start. For strength 3 the loop runs twice and the third hit ends the run; for
        // strength 1 the loop is skipped.
        for (int hit = 1; hit < strength; hit++)
        {
            string survived = g.Do("move " + name + " 75 4 75", "wait 0.1", "move " + name + " 30 4 110", "wait 1.1", "move " + name + " 75 4 20");
            // Exactly one crash sound per survived hit shows that staying in contact for 0.1
            // seconds is not counted again.
            Assert.Equal(1, Lines(survived, "sound: CrashSound"));
            Assert.DoesNotContain("Game Over!", survived);
        }
        Assert.Contains("text: GameText: Game Over!", g.Do("move " + name + " 75 4 75", "wait 0.1"));
        // The final hit leaves the static carHit flag set.
        Assert.True(carDetect.carHit);
    }

    [Fact] // Job 13
    public void ReadyCountsDownClearsTheInstructionsAndLetsTheCarMoveFromGo()
    {
        using var g = new Game("1", ("Current Car", 1));
        Assert.Contains("text: InstructionsText: ", g.Output);
        string counted = g.Do("click Ready", "wait 1", "wait 1", "wait 0.96");
        // Waits of 1, 1 and 0.96 seconds print four GameText lines, the last still "1", since Go!
        // only follows 0.02 seconds later.
        Assert.Equal(new[] { "3", "2", "1", "1" }, counted.Split('\n').Where(l => l.StartsWith("text: GameText: ")).Select(l => l.Substring(16)));
        Assert.DoesNotContain("InstructionsText", counted);
        // The car has not moved during the countdown.
        Assert.Equal(20, Car(1).position.z);
        Assert.Contains("text: GameText: Go!", g.Do("wait 0.02"));
        // Over the next second no GameText line is printed, while the car drives past z 30.
        Assert.DoesNotContain("GameText", g.Do("wait 1"));
        Assert.True(Car(1).position.z > 30);
    }

    [Theory] // Job 14
    [InlineData("touch 100 240", -1)]
    [InlineData("touch 700 240", 1)]
    [InlineData("key JoystickButton4", -1)]
    [InlineData("key JoystickButton5", 1)]
    public void TheCarDrivesAtItsSpeedTurnsByTouchOrJoystickAndTheCameraFollows(string input, int side)
    {
        using var g = new Game("1", ("Current Car", 2));
        // The 3.5 seconds take the car past the countdown and half a second into driving before
        // the speed is measured.
        g.Do("click Ready", "wait 3", "wait 0.5");
        Vector3 from = Car(2).position;
        g.Do("wait 0.5");
        Assert.Equal(75, Car(2).position.x);
        // Car 2's speed is 25, so half a second should cover 12.5; the range allows 0.5 below and
        // 0.1 above that.
        Assert.InRange(Car(2).position.z - from.z, 12, 12.6); // 25 a second
        // Touch x 100 lies left of the middle of the 800-pixel screen and x 700 right of it. Side
        // is the sign the car's forward x must have after 0.2 seconds of turning.
        g.Do(input, "wait 0.2");
        Transform car = Car(2), camera = Game.Find("Main Camera").transform;
        Assert.True(side * car.forward.x > 0.4);
        from = car.position;
        g.Do("wait 0.02");
        // Over the next frame the car moves along its own forward, and the camera sits within one
        // unit of CameraMount, facing the way the car faces.
        Assert.True(Vector3.Dot((car.position - from).normalized, car.forward) > 0.99);
        Assert.True((camera.position - Game.Find("CameraMount").transform.position).magnitude < 1);
        Assert.True(Vector3.Dot(camera.forward, car.forward) > 0.99);
    }

    [Fact] // Job 15, and one more speed per coin
    public void DrivingIntoACoinScoresMovesItAndSpeedsTheCar()
    {
        using var g = new Game("1", ("Current Car", 1));
        // Three seconds of countdown, then two of driving from z 20 at speed 20, carry the car
        // through Coin1 at z 45.5.
        string run = g.Do("click Ready", "wait 3", "wait 2");
        int score = coinDetect.score;
        Assert.True(score >= 1);
        Assert.Equal(score, Lines(run, "sound: CoinSound"));
        // The score line, followed by the pause button line, is the last thing printed.
        Assert.EndsWith("text: ScoreText: Score: " + score + "\nbuttons: pause\n", run);
        // Car 1's speed of 20 rises by one per coin taken.
        Assert.Equal(20 + score, classicSpeed.playerSpeed);
        Vector3 coin = Game.Find("Coin1").transform.position;
        Assert.Equal(4, coin.y);
        // The taken coin is moved to a whole-number z between 10 and 139, with y kept at 4.
        Assert.InRange(coin.z, 10, 139);
        Assert.Equal(coin.z, (int)coin.z);
    }

    /// <summary>
    /// Car 1, with strength 1, stops short of the parked car at z 75. Car 5, with strength 3,
    /// survives that car and stops just short of the wall at z 150.
    /// </summary>
    [Theory] // Job 16
    [InlineData(1, "sound: CrashSound", 71, 73)]  // stopped by the parked car
    [InlineData(5, "sound: WallCrash", 147, 149.5)] // survives it and drives on to the wall
    public void AWallOrTheLastHitEndsTheRun(int car, string sound, float min, float max)
    {
        using var g = new Game("1", ("Current Car", car));
        string run = g.Do("click Ready", "wait 12");
        Assert.Contains(sound, run);
        Assert.Contains("text: GameText: Game Over!", run);
        Vector3 stop = Car(car).position;
        Assert.InRange(stop.z, min, max);
        // A further second leaves the car exactly where it stopped.
        g.Do("wait 1");
        Assert.Equal(stop, Car(car).position);
    }

    // Job 17: the best score is saved only when beaten, the coins always banked, the run's state cleared.
    [Theory]
    [InlineData("Return to Menu", 0, 0, 1, "75 4 148")]
    [InlineData("Restart", 1, 5, 5, "75 4 75")]
    public void AfterACrashTheMenuBanksTheCoinsAndSavesABetterScore(string button, int level, int best, int saved, string crash)
    {
        // Return to Menu after a wall crash at z 148 saves the score of 1 over a best of 0.
        // Restart after hitting the parked car keeps the best of 5. Both bank the one coin, so 10
        // becomes 11.
        using var g = new Game("1", ("Current Car", 1), ("Classic Score", best), ("Total Coins", 10));
        // The car is set on Coin1 for one frame to score one coin. The coin is then moved to (0,
        // -20, 0) so it cannot be taken again.
        g.Do("click Ready", "wait 3", "move classicCar1(Clone) 75 4 45.5", "wait 0.02", "move Coin1 0 -20 0");
        Assert.Contains("buttons: pause | Return to Menu | Restart", g.Do("move classicCar1(Clone) " + crash, "wait 0.04"));
        Assert.Contains("level: " + level, g.Do("click " + button));
        Assert.Equal(saved, PlayerPrefs.GetInt("Classic Score"));
        Assert.Equal(11, PlayerPrefs.GetInt("Total Coins"));
        // The button clears the run's static flags and its score.
        Assert.False(carDetect.carHit || wallDetect.wallHit || gameCountdown.playerMove);
        Assert.Equal(0, coinDetect.score);
    }

    [Theory] // Job 18
    [InlineData("Return to Menu", 0)]
    [InlineData("Restart", 1)]
    public void PauseStopsPlayAndItsMenuResetsTheRun(string button, int level)
    {
        using var g = new Game("1", ("Current Car", 1));
        // A coin is taken first, so the check at the end shows the score really being reset.
        g.Do("click Ready", "wait 3", "move classicCar1(Clone) 75 4 45.5", "wait 0.02");
        Assert.True(coinDetect.score > 0);
        string paused = g.Do("click pause");
        Assert.Contains("log: Paused", paused);
        Assert.Contains("text: GameText: Paused", paused);
        Assert.Contains("buttons: play | Return to Menu | Restart", paused);
        Vector3 at = Car(1).position;
        // While paused, a second of waiting leaves the car in place.
        g.Do("wait 1");
        Assert.Equal(at, Car(1).position);
        Assert.Contains("log: Play", g.Do("click play"));
        Assert.NotEqual(at, Car(1).position);
        // Pausing again gives the same menu, whose buttons load level 0 or 1 and clear the paused,
        // moving and score state.
        Assert.Contains("level: " + level, g.Do("click pause", "click " + button));
        Assert.False(pauseButton.gamePaused || gameCountdown.playerMove);
        Assert.Equal(0, coinDetect.score);
    }

    [Fact] // Job 19
    public void MusicPlaysParkedCarsTakeAColourAndWaypointsFillThemselves()
    {
        using var g = new Game("1", ("Current Car", 1));
        Assert.Contains("sound: ClassicMusic", g.Output);
        // Each parked car's material is one of six colour names.
        foreach (var car in new[] { "Car1", "Car2", "Car3" })
            Assert.Contains(Game.Find(car).renderer.material.name, new[] { "Red", "Blue", "Green", "Yellow", "Black", "White" });
        var holder = Game.Find("WaypointsHolder").GetComponent<WaypointsHolder>();
        Assert.Equal(new[] { "Waypoint1", "Waypoint2", "Waypoint3" }, holder.waypoints.Select(w => w.name));
        // The first waypoint keeps a colour other than the holder's; all the others take the
        // holder's colour.
        Assert.NotEqual(holder.color, holder.waypoints[0].color);
        Assert.All(holder.waypoints.Skip(1), w => Assert.Equal(holder.color, w.color));
    }
}
