using UnityEngine;

public static class Football
{
    public static void BuildLobby()
    {
    }

    public static void BuildPitch()
    {
    }
}
