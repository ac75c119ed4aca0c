// What the level builders share: objects made as a scene holds them, with placeholder art.
using UnityEngine;

public static class Make
{
    public static GameObject Object(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        var g = new GameObject(name);
        if (parent != null)
            g.transform.parent = parent.transform;
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    public static GUIText Text(string name) { return Object(name).AddComponent<GUIText>(); }

    public static AudioSource Sound(string name, GameObject parent = null) { return Object(name, 0, 0, 0, parent).AddComponent<AudioSource>(); }

    /// <summary>A box collider of that size on the object.</summary>
    public static T Box<T>(GameObject g, float x, float y, float z, bool trigger = false) where T : Collider
    {
        var c = g.AddComponent<T>();
        c.size = new Vector3(x, y, z);
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>A blank placeholder texture with a name.</summary>
    public static Texture Texture(string name) { return new Texture { name = name }; }

    public static Material Material(string name) { return new Material { name = name }; }

    /// <summary>A renderer and randomColourCar with the six colour materials.</summary>
    public static void Paint(GameObject car)
    {
        car.AddComponent<Renderer>();
        var paint = car.AddComponent<randomColourCar>();
        paint.colour1 = Material("Red");
        paint.colour2 = Material("Blue");
        paint.colour3 = Material("Green");
        paint.colour4 = Material("Yellow");
        paint.colour5 = Material("Black");
        paint.colour6 = Material("White");
    }

    public static Transform Point(string name, float x, float y, float z) { return Object(name, x, y, z).transform; }
}
