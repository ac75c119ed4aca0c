using UnityEngine;

public static class Motorway
{
    public static void Build()
    {
    }
}
