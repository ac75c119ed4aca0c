// Builds level 2, Motorway Mayhem, as its scene holds it. The player's car sits at z 0 and steers
// between x 52.5 and 97.5; traffic and coins start 20 units ahead and come down -z; the road runs
// below them (y -2) from its spawn point to DestroyRoadWall.
using UnityEngine;

public static class Motorway
{
    public static void Build()
    {
        var spawner = Make.Object("spawnPlayer").AddComponent<spawnPlayer>();
        spawner.spawnPoint01 = spawner.spawnPoint02 = Make.Point("PlayerSpawnPoint", 75, 0, 0);
        spawner.car1 = PlayerCar(1);
        spawner.car2 = PlayerCar(2);
        spawner.car3 = PlayerCar(3);
        spawner.car4 = PlayerCar(4);
        spawner.car5 = PlayerCar(5);

        // Ten traffic lanes 5 apart across the player's range; cars are 3 wide, so every x there is in reach.
        var traffic = Make.Object("motorwaySpawn").AddComponent<motorwaySpawn>();
        traffic.spawnPoint01 = Make.Point("LanePoint01", 52.5f, 0, 20);
        traffic.spawnPoint02 = Make.Point("LanePoint02", 57.5f, 0, 20);
        traffic.spawnPoint03 = Make.Point("LanePoint03", 62.5f, 0, 20);
        traffic.spawnPoint04 = Make.Point("LanePoint04", 67.5f, 0, 20);
        traffic.spawnPoint05 = Make.Point("LanePoint05", 72.5f, 0, 20);
        traffic.spawnPoint06 = Make.Point("LanePoint06", 77.5f, 0, 20);
        traffic.spawnPoint07 = Make.Point("LanePoint07", 82.5f, 0, 20);
        traffic.spawnPoint08 = Make.Point("LanePoint08", 87.5f, 0, 20);
        traffic.spawnPoint09 = Make.Point("LanePoint09", 92.5f, 0, 20);
        traffic.spawnPoint10 = Make.Point("LanePoint10", 97.5f, 0, 20);
        traffic.spawnPointObj = Make.Point("CarSpawnPoint", 75, 0, 20);
        traffic.car1 = TrafficCar(1);
        traffic.car2 = TrafficCar(2);
        traffic.car3 = TrafficCar(3);
        traffic.car4 = TrafficCar(4);
        traffic.car5 = TrafficCar(5);
        traffic.car6 = TrafficCar(6);
        traffic.car7 = TrafficCar(7);
        Make.Box<Collider>(Make.Object("DestroyWall", 75, 0, -10), 60, 1, 1, true);

        var scoreText = Make.Text("ScoreText");
        scoreText.text = "Score: 0";
        var gameText = Make.Text("GameText");

        // The coin starts off the road; Ready puts it in one of nine lanes. e spins the model only,
        // so the coin itself keeps heading at the player.
        var coin = Make.Object("Coin", 0, 100, 0);
        coin.transform.rotation = Quaternion.Euler(0, 180, 0);
        Make.Box<Collider>(coin, 1, 1, 1, true);
        var coins = coin.AddComponent<coinSpawn>();
        coins.coin = coin;
        coins.spawnPoint01 = Make.Point("CoinPoint01", 52.5f, 0, 20);
        coins.spawnPoint02 = Make.Point("CoinPoint02", 58.125f, 0, 20);
        coins.spawnPoint03 = Make.Point("CoinPoint03", 63.75f, 0, 20);
        coins.spawnPoint04 = Make.Point("CoinPoint04", 69.375f, 0, 20);
        coins.spawnPoint05 = Make.Point("CoinPoint05", 75, 0, 20);
        coins.spawnPoint06 = Make.Point("CoinPoint06", 80.625f, 0, 20);
        coins.spawnPoint07 = Make.Point("CoinPoint07", 86.25f, 0, 20);
        coins.spawnPoint08 = Make.Point("CoinPoint08", 91.875f, 0, 20);
        coins.spawnPoint09 = Make.Point("CoinPoint09", 97.5f, 0, 20);
        coins.spawnPointObj = Make.Point("CoinSpawnPoint", 75, 0, 20);
        coins.spawnPointOff = Make.Point("CoinPointOff", 0, 100, 0);
        coins.scoreText = scoreText;
        coins.scoreSound = Make.Sound("ScoreSound", coin);
        coin.AddComponent<motorwayCoin>();
        Make.Object("CoinModel", 0, 100, 0, coin).AddComponent<e>();

        var game = Make.Object("Game");
        game.AddComponent<motorwayScore>().ScoreText = scoreText;
        game.AddComponent<motorwaySpeed>();
        var gui = game.AddComponent<motorwayGUI>();
        gui.menuStyle = new GUIStyle();
        gui.scoreText = scoreText;
        gui.gameText = gameText;
        var countdown = game.AddComponent<gameCountdown>();
        countdown.menuStyle = new GUIStyle();
        countdown.GameText = gameText;
        countdown.instructionsText = Make.Text("InstructionsText");
        countdown.instructionsText.text = "Touch left or right to change lanes. Take the coins, dodge the traffic.";
        var pause = game.AddComponent<pauseButton>();
        pause.motorway = true;
        pause.menuStyle = new GUIStyle();
        pause.co = Make.Texture("pause");
        pause.playButton = Make.Texture("play");
        pause.gameText = gameText;
        game.AddComponent<touchSteer>();

        // The road's right points down -z, the way roadMove scrolls it.
        var road = Make.Object("Road", 75, -2, 20);
        road.transform.rotation = Quaternion.Euler(0, 90, 0);
        Make.Box<Collider>(road, 50, 1, 10);
        road.AddComponent<roadMove>();
        var renew = road.AddComponent<roadDestroy>();
        renew.road = road;
        renew.spawnPointMotorway = Make.Point("RoadSpawnPoint", 75, -2, 20);
        // The road's surface animates on an object of its own: a renewed road is copied mid-cycle
        // and would keep a cleared finishedWaiting with no coroutine to set it again.
        var surface = Make.Object("RoadSurface", 75, -2, 0);
        surface.AddComponent<Renderer>();
        var animate = surface.AddComponent<motorwayAnimate>();
        animate.Motorway1 = Make.Texture("Motorway1");
        animate.Motorway2 = Make.Texture("Motorway2");
        animate.Motorway3 = Make.Texture("Motorway3");
        animate.Motorway4 = Make.Texture("Motorway4");
        animate.Motorway5 = Make.Texture("Motorway5");
        animate.Motorway6 = Make.Texture("Motorway6");
        Engine.Prefab(road);
        var roads = Make.Object("spawnRoad").AddComponent<spawnRoad>();
        roads.spawnPointMotorway = renew.spawnPointMotorway;
        roads.road = road;
        Make.Box<Collider>(Make.Object("DestroyRoadWall", 75, -2, -20), 60, 1, 1, true);

        var verge = Make.Object("Verge", 40, -2, 0);
        verge.AddComponent<Renderer>();
        var grass = verge.AddComponent<grassAnimate>();
        grass.Motorway1 = Make.Texture("Grass1");
        grass.Motorway2 = Make.Texture("Grass2");
        grass.Motorway3 = Make.Texture("Grass3");
        grass.Motorway4 = Make.Texture("Grass4");
        grass.Motorway5 = Make.Texture("Grass5");
        grass.Motorway6 = Make.Texture("Grass6");
        grass.Motorway7 = Make.Texture("Grass7");
        grass.Motorway8 = Make.Texture("Grass8");
    }

    static GameObject PlayerCar(int n)
    {
        var car = Make.Object("motorwayCar" + n);
        Make.Box<Collider>(car, 3, 1, 4);
        car.AddComponent<motorwayControls>().player = car;
        car.AddComponent<carDetectMotorway>().crashSound = Make.Sound("CrashSound", car);
        return Engine.Prefab(car);
    }

    /// <summary>A traffic car facing the player (spawnCar gives every car this rotation).</summary>
    static GameObject TrafficCar(int n)
    {
        var car = Make.Object("Car" + n);
        car.transform.rotation = Quaternion.Euler(0, 180, 0);
        Make.Box<Collider>(car, 3, 1, 4, true);
        car.AddComponent<autoDrive>();
        Make.Paint(car);
        car.AddComponent<carDestroy>().car = car;
        return Engine.Prefab(car);
    }
}
