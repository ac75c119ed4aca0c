// Builds level 4, the hill climb, as its scene holds it. The track runs along x: the cars spawn at
// x 1000 turned to face it, and the coins lie ahead of them, to be reached with `move`.
using UnityEngine;

public static class HillClimb
{
    public static void Build()
    {
        var spawn = Make.Object("SpawnPlayer").AddComponent<SpawnPlayer>();
        spawn.car1 = Car("hillCar1");
        spawn.car2 = Car("hillCar2");
        spawn.car3 = Car("hillCar3");
        spawn.car4 = Car("hillCar4");
        spawn.car5 = Car("hillCar5");
        spawn.spawnPoint = Make.Point("spawnPoint", 1000, 400, 0);
        spawn.spawnPoint3 = Make.Point("spawnPoint3", 1000, 420, 0);

        var camera = Make.Object("Main Camera", 750, 250, -500);
        camera.AddComponent<Camera>();
        camera.AddComponent<hillClimbCamera>();

        var gameText = Make.Text("GameText");
        var scoreText = Make.Text("ScoreText");
        Coin("Coin1", 1200, 400, scoreText);
        var coin = Coin("Coin2", 1400, 450, scoreText);
        coin.AddComponent<destroyCoin>().coin = coin;

        var gui = Make.Object("GUI");
        var hud = gui.AddComponent<hillGUI>();
        hud.menuStyle = new GUIStyle();
        hud.scoreText = scoreText;
        hud.restartButton = Make.Texture("restart");
        hud.pauseButton = Make.Texture("pause");
        var pause = gui.AddComponent<pauseButton>();
        pause.co = Make.Texture("pause");
        pause.playButton = Make.Texture("play");
        pause.gameText = gameText;
        pause.menuStyle = new GUIStyle();
        pause.hillClimb = true;
        gui.AddComponent<touchSteer>();
        gui.AddComponent<tiltSteer>();
    }

    /// <summary>A car prefab facing +z, with a Rigidbody, hillClimbControls, four small wheels and a
    /// box long in x, as it lies once spawned (boxes don't turn).</summary>
    static GameObject Car(string name)
    {
        var car = Make.Object(name);
        var controls = car.AddComponent<hillClimbControls>();
        controls.car = car.AddComponent<Rigidbody>();
        Make.Box<Collider>(car, 60, 30, 30);
        controls.wheelFR = Wheel("wheelFR", 10, 20, car);
        controls.wheelFL = Wheel("wheelFL", -10, 20, car);
        controls.wheelBR = Wheel("wheelBR", 10, -20, car);
        controls.wheelBL = Wheel("wheelBL", -10, -20, car);
        return Engine.Prefab(car);
    }

    static WheelCollider Wheel(string name, float x, float z, GameObject car)
    {
        return Make.Box<WheelCollider>(Make.Object(name, x, -15, z, car), 5, 5, 5);
    }

    static GameObject Coin(string name, float x, float y, GUIText scoreText)
    {
        var coin = Make.Object(name, x, y, 0);
        coin.AddComponent<hillCoinDetect>().ScoreText = scoreText;
        Make.Box<Collider>(coin, 20, 20, 20, true);
        return coin;
    }
}
