// Builds level 1, Classic, as its scene holds it: an arena 0..150 in x and z, the cars at y 4. The
// car spawns at (75, 4, 20) facing +z; straight ahead lie a coin, the parked Car1 and the north wall.
using UnityEngine;

public static class Classic
{
    public static void Build()
    {
        // gameText and scoreText are shared. gameText goes to the countdown, the pause button, the
        // GUI, the multiplayer script and each wall. scoreText goes to the GUI and each coin.
        var gameText = Make.Text("GameText");
        var scoreText = Make.Text("ScoreText");
        scoreText.text = "Score: 0";
        var instructions = Make.Text("InstructionsText");
        instructions.text = "Touch the left or right of the screen to steer";

        var spawner = Make.Object("spawnPlayer").AddComponent<spawnPlayer>();
        // Each car is a prefab taken out of the scene by Engine.Prefab, so none of its scripts run
        // until spawnPlayer instantiates one. The two multiplayer cars are separate prefabs built
        // the same way as car1 and car2.
        spawner.car1 = Car("classicCar1");
        spawner.car2 = Car("classicCar2");
        spawner.car3 = Car("classicCar3");
        spawner.car4 = Car("classicCar4");
        spawner.car5 = Car("classicCar5");
        spawner.car1aMultiplayer = Car("classicCar1");
        spawner.car1bMultiplayer = Car("classicCar2");
        // The second spawn point stands 10 east of the first. Both are 20 north of WallSouth,
        // which lies at z 0.
        spawner.spawnPoint01 = Make.Point("spawnPoint01", 75, 4, 20);
        spawner.spawnPoint02 = Make.Point("spawnPoint02", 85, 4, 20);

        // Made after the spawner, so that its Start finds the spawned car's CameraMount.
        var camera = Make.Object("Main Camera", 75, 7, 12);
        // (75, 7, 12) is spawn point 01 (75, 4, 20) plus the CameraMount offset (0, 3, -8). The
        // camera therefore starts where the mount of a car spawned there, facing +z, would be.
        camera.AddComponent<Camera>();
        camera.AddComponent<FollowTransform>().faceForward = true;

        var game = Make.Object("Game");
        var countdown = game.AddComponent<gameCountdown>();
        countdown.GameText = gameText;
        countdown.instructionsText = instructions;
        countdown.menuStyle = new GUIStyle();
        var pause = game.AddComponent<pauseButton>();
        pause.classic = true;
        pause.co = Make.Texture("pause");
        pause.playButton = Make.Texture("play");
        pause.gameText = gameText;
        pause.menuStyle = new GUIStyle();
        var gui = game.AddComponent<classicGUI>();
        gui.scoreText = scoreText;
        gui.gameText = gameText;
        gui.menuStyle = new GUIStyle();
        game.AddComponent<classicSpeed>();
        game.AddComponent<touchSteer>();
        game.AddComponent<tiltSteer>();
        Make.Object("Classic Audio").AddComponent<classicAudio>().classicMusic = Make.Sound("ClassicMusic");

        var wallCrash = Make.Sound("WallCrash");
        // Each wall is centred on an edge of the arena, is 150 long and 1 thick, and is a trigger.
        // For example, WallSouth spans x 0..150 and z -0.5..0.5.
        Wall("WallSouth", 75, 0, 150, 1, gameText, wallCrash);
        Wall("WallNorth", 75, 150, 150, 1, gameText, wallCrash);
        Wall("WallWest", 0, 75, 1, 150, gameText, wallCrash);
        Wall("WallEast", 150, 75, 1, 150, gameText, wallCrash);

        var coinSound = Make.Sound("CoinSound");
        // With the car's box 4 long and the coin's 1 long, Overlap needs |dz| < 2.5. A car on x 75
        // therefore reaches Coin1 once its centre passes z 43.
        Coin("Coin1", 75, 45.5f, scoreText, coinSound);
        Coin("Coin2", 35, 60, scoreText, coinSound);
        Coin("Coin3", 115, 100, scoreText, coinSound);

        ParkedCar("Car1", 75, 75);
        ParkedCar("Car2", 30, 110);
        ParkedCar("Car3", 120, 50);

        var network = Make.Object("NetworkView");
        network.AddComponent<NetworkView>();
        network.AddComponent<classicMultiplayer>().gameText = gameText;

        var waypoints = Make.Object("WaypointsHolder");
        // The holder's array is left empty. The three Waypoint objects, at x 40, 80 and 120 along
        // z 130, are made only as its children.
        waypoints.AddComponent<WaypointsHolder>().waypoints = new Waypoint[0];
        for (int i = 1; i <= 3; i++)
            Make.Object("Waypoint" + i, 40 * i, 4, 130, waypoints).AddComponent<Waypoint>();
    }

    /// <summary>A car prefab at the origin, facing +z, with the camera's mount behind and above it.</summary>
    static GameObject Car(string name)
    {
        var car = Make.Object(name);
        // A solid box, not a trigger. Walls, coins and parked cars are triggers, so when either of
        // a pair is a trigger the engine sends OnTriggerEnter to both.
        Make.Box<CharacterController>(car, 2, 2, 4);
        // The reference points into the car's own hierarchy. Engine.Instantiate maps such fields
        // to the copy, so a spawned car drives itself, not the prefab.
        car.AddComponent<carDriving>().car = car;
        car.AddComponent<carDetect>().crashSound = Make.Sound("CrashSound", car);
        // The car is at the origin, so this world position is also the mount's offset: 3 above and
        // 8 behind.
        Make.Object("CameraMount", 0, 3, -8, car);
        // One wheel at each corner: x ±1 at the box's sides, z ±1.3 inside its length of 4, and
        // 0.6 below its centre.
        foreach (var (x, z) in new[] { (-1f, 1.3f), (1f, 1.3f), (-1f, -1.3f), (1f, -1.3f) })
            Make.Object("Wheel", x, -0.6f, z, car).AddComponent<wheelSpin>();
        return Engine.Prefab(car);
    }

    static void Wall(string name, float x, float z, float width, float depth, GUIText gameText, AudioSource wallCrash)
    {
        var wall = Make.Object(name, x, 4, z);
        Make.Box<Collider>(wall, width, 10, depth, true);
        var detect = wall.AddComponent<wallDetect>();
        detect.GameText = gameText;
        detect.wallCrash = wallCrash;
    }

    static void Coin(string name, float x, float z, GUIText scoreText, AudioSource scoreSound)
    {
        var coin = Make.Object(name, x, 4, z);
        Make.Box<Collider>(coin, 1, 1, 1, true);
        var detect = coin.AddComponent<coinDetect>();
        detect.ScoreText = scoreText;
        detect.scoreSound = scoreSound;
    }

    static void ParkedCar(string name, float x, float z)
    {
        // Same 2 by 2 by 4 box as a player car, but a trigger. Its only scripts are the paint, so
        // any reaction to a hit comes from the other object's scripts.
        var car = Make.Object(name, x, 4, z);
        Make.Box<Collider>(car, 2, 2, 4, true);
        Make.Paint(car);
    }
}
