// Jobs 26 to 28 (the hill climb), played through level 4.
using System.Linq;
using UnityEngine;
using Xunit;

public class HillClimbTests
{
    /// <summary>
    /// Position of the named object, via Game.Find, which throws if no object has that name.
    /// </summary>
    static Vector3 At(string name) { return Game.Find(name).transform.position; }

    [Fact]
    public void SelectedHillCarSpawnsTurnedAtItsPoint()
    {
        using var g = new Game("4", ("Current Car", 3));
        // Car 3 is placed at (1000, 420, 0) and turned 90 degrees about y.
        Assert.Contains("show: hillCar3(Clone) position (1000, 420, 0) rotation (0, 90, 0)", g.Do("show hillCar3(Clone)"));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(0)]
    public void CarsOtherThanThreeSpawnAtSpawnPointAndNoneOutsideOneToFive(int car)
    {
        using var g = new Game("4", ("Current Car", car));
        var cars = Engine.Objects.Where(o => o.name.StartsWith("hillCar")).ToList();
        // Car 0, outside 1 to 5, spawns no hill car. Any other gives exactly one clone at
        // spawnPoint, turned the same 90 degrees.
        if (car == 0)
        {
            Assert.Empty(cars);
            return;
        }
        Assert.Equal("hillCar" + car + "(Clone)", Assert.Single(cars).name);
        Assert.Equal(At("spawnPoint"), cars[0].transform.position);
        Assert.Equal(new Vector3(0, 90, 0), cars[0].transform.rotation.eulerAngles);
    }

    [Fact]
    public void TouchRightDrivesTiltLeftTipsAndTheCameraFollows()
    {
        using var g = new Game("4", ("Current Car", 1));
        // A touch at x 100, left of the middle of the 800-pixel screen, brakes with 100 and gives
        // no torque. A touch at x 700 gives torque 10 and no brake.
        Assert.Contains("motorTorque 0 brakeTorque 100", g.Do("touch 100 240", "wait 0.1", "show wheelBL"));
        Assert.Contains("motorTorque 10 brakeTorque 0", g.Do("touch 700 240", "wait 0.1", "show wheelBL"));
        Assert.Contains("show: Main Camera position (750, 250, -500)", g.Do("show Main Camera"));
        Assert.Contains("motorTorque 0 brakeTorque 100", g.Do("release", "touch 100 240", "wait 0.1", "show wheelFR"));
        // A tilt of -0.5 held for 0.1 seconds tips the car to 355 degrees about x.
        Assert.Contains("rotation (355, 90, 0)", g.Do("release", "tilt -0.5", "wait 0.1", "show hillCar1(Clone)"));
    }

    [Theory]
    [InlineData(700, 10, 0)]
    [InlineData(100, 0, 100)]
    public void TouchRightGivesTorqueTouchLeftBrakesAndNeitherFreesAllWheels(float x, float motor, float brake)
    {
        using var g = new Game("4", ("Current Car", 2));
        g.Do("touch " + x + " 240", "wait 0.1");
        var wheels = new[] { "wheelFR", "wheelFL", "wheelBR", "wheelBL" }.Select(w => Game.Find(w).GetComponent<WheelCollider>()).ToList();
        // All four wheels get the same torque and brake, and releasing the touch sets both back to
        // zero on each wheel.
        Assert.All(wheels, w => Assert.Equal((motor, brake), (w.motorTorque, w.brakeTorque)));
        g.Do("release", "wait 0.1");
        Assert.All(wheels, w => Assert.Equal((0f, 0f), (w.motorTorque, w.brakeTorque)));
    }

    [Fact]
    public void TiltRightMasksTiltLeft()
    {
        using var g = new Game("4", ("Current Car", 1));
        g.Do("tilt 0.5", "wait 0.1", "tilt -0.5", "wait 0.1");
        // Tilting right first leaves the car unturned, even after the left tilt that on its own
        // tips it to 355.
        Assert.Equal(new Vector3(0, 90, 0), Game.Find("hillCar1(Clone)").transform.rotation.eulerAngles);
    }

    [Fact]
    public void CameraKeepsItsOffsetFromTheMovedCar()
    {
        using var g = new Game("4", ("Current Car", 4));
        g.Do("move hillCar4(Clone) 2000 700 30", "wait 0.1");
        // The car at (2000, 700, 30) puts the camera at (1750, 550, -500), which is 250 lower in x
        // and 150 lower in y.
        Assert.Equal(new Vector3(1750, 550, -500), At("Main Camera"));
    }

    [Fact]
    public void CoinTouchedByHillCar1ScoresAndTheScoreTextIsPlaced()
    {
        using var g = new Game("4", ("Current Car", 1));
        // Placing car 1 at (1200, 400, 0) reaches a coin and prints a score of 1. The score text
        // sits at pixel offset (-240, 192) and is black.
        Assert.Contains("text: ScoreText: Score: 1", g.Do("move hillCar1(Clone) 1200 400 0", "wait 0.1"));
        Assert.Equal(new Vector2(-240, 192), Game.Find("ScoreText").guiText.pixelOffset);
        Assert.Equal(Color.black, Game.Find("ScoreText").guiText.material.color);
    }

    [Fact]
    public void CoinTouchedByAnotherCarDoesNotScore()
    {
        using var g = new Game("4", ("Current Car", 2));
        // The same spot scores nothing for car 2.
        Assert.DoesNotContain("Score:", g.Do("move hillCar2(Clone) 1200 400 0", "wait 0.1"));
    }

    [Fact]
    public void CoinWithDestroyCoinGoesAfterFiveSeconds()
    {
        using var g = new Game("4", ("Current Car", 1));
        // Coin2 is still there at 4.9 seconds and gone by 5.1, while Coin1 stays.
        g.Do("wait 4.9");
        Assert.Contains(Engine.Objects, o => o.name == "Coin2");
        g.Do("wait 0.2");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "Coin2");
        Assert.Contains(Engine.Objects, o => o.name == "Coin1");
    }

    [Fact]
    public void PauseRestartReloadsTheHillClimb()
    {
        using var g = new Game("4", ("Current Car", 1));
        // Restart on the pause menu reloads level 4 itself.
        Assert.Contains("level: 4", g.Do("click pause", "click Restart"));
    }
}
