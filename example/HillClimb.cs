using UnityEngine;

public static class HillClimb
{
    public static void Build()
    {
    }
}
