// Builds the football build's levels: 0, the lobby, and 2, the pitch, as their scenes hold them.
using UnityEngine;

public static class Football
{
    public static void BuildLobby()
    {
        var lobby = Make.Object("startServer");
        // A child of the lobby object, so that it is kept with it across loads.
        lobby.AddComponent<startServer>().StatusText = Make.Object("StatusText", 0, 0, 0, lobby).AddComponent<GUIText>();
    }

    /// <summary>A pitch along z: the ball in the middle, a goal at each end, red's spawn point on
    /// the south half and blue's on the north.</summary>
    public static void BuildPitch()
    {
        var spawner = Make.Object("Spawner").AddComponent<spawnPlayerMultiplayer>();
        spawner.playerPrefab01 = Engine.Prefab(Make.Object("RedPlayer"));
        spawner.playerPrefab02 = Engine.Prefab(Make.Object("BluePlayer"));
        spawner.spawnPoint01 = Make.Point("SpawnPoint01", 0, 1, -20);
        spawner.spawnPoint02 = Make.Point("SpawnPoint02", 0, 1, 20);
        var setup = Make.Object("Multiplayer Setup");
        setup.AddComponent<NetworkView>();
        setup.AddComponent<multiplayerSetup>().menuStyle = new GUIStyle();
        var ball = Make.Object("Football", 0, 1, 0);
        ball.AddComponent<Rigidbody>();
        Make.Box<Collider>(ball, 1, 1, 1);
        ball.AddComponent<footballPhysics>();
        var gameText = Make.Text("GameText");
        foreach (var (name, z) in new[] { ("GoalSouth", -45f), ("GoalNorth", 45f) })
        {
            var goal = Make.Object(name, 0, 2, z);
            Make.Box<Collider>(goal, 14, 4, 2, true);
            goal.AddComponent<goalDetect>().GameText = gameText;
        }
    }
}
