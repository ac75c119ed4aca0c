using UnityEngine;

public static class Classic
{
    public static void Build()
    {
    }
}
