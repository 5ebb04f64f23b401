// Stand-in for the Unity engine: the built-in components that the game's scripts use, holding their
// state only; no rendering, physics or animation is played. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine;

public class Animation : Behaviour
{
    // The stand-in's record of the clip last faded to.
    public string playing;
    public void CrossFade(string animation) => playing = animation;
}

public class Animator : Behaviour
{
    public readonly Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class Collider : Component
{
    public bool enabled = true;
}

public class BoxCollider : Collider
{
}

public class CharacterController : Collider
{
    // Moves by the motion; the ground is the plane y = 0, which it never goes below.
    public void Move(Vector3 motion)
    {
        var p = transform.position + motion;
        p.y = Mathf.Max(p.y, 0);
        transform.position = p;
    }
}

public class Terrain : Behaviour
{
    public TerrainData terrainData;
}

// Only the splat weights: [x, y, layer].
public class TerrainData : Object
{
    readonly float[,,] maps;

    public TerrainData(int width, int height, int layers) => maps = new float[width, height, layers];

    public int alphamapWidth => maps.GetLength(0);
    public int alphamapHeight => maps.GetLength(1);

    public float[,,] GetAlphamaps(int x, int y, int width, int height)
    {
        var part = new float[width, height, maps.GetLength(2)];
        Copy(maps, x, y, part, 0, 0, width, height);
        return part;
    }

    public void SetAlphamaps(int x, int y, float[,,] map) => Copy(map, 0, 0, maps, x, y, map.GetLength(0), map.GetLength(1));

    static void Copy(float[,,] from, int fx, int fy, float[,,] to, int tx, int ty, int width, int height)
    {
        for (int i = 0; i < width; i++)
            for (int j = 0; j < height; j++)
                for (int k = 0; k < from.GetLength(2); k++)
                    to[tx + i, ty + j, k] = from[fx + i, fy + j, k];
    }
}
