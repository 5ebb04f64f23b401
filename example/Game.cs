// The start: the host's part for the game's scripts, on the Unity stand-in. It builds the scene and
// wires the scripts' public fields as the scene would, then plays typed commands (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Game
{
    public readonly GameManager GM;

    public static void Main()
    {
        // Makes float.Parse in put and wait, and the numbers Show prints, use a dot as the decimal
        // sign on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        var game = new Game();
        for (string line; (line = Console.ReadLine()) != null;)
            game.Run(line);
    }

    public Game()
    {
        // Scene and engine state are static, so without this each new Game, as every test makes,
        // would keep the last one's objects, keys and coroutines.
        StandIn.Reset();
        GM = Add("GameManager").AddComponent<GameManager>();
        GM.Level = 1;
        var character = Add("Character");
        character.AddComponent<Person>().GM = GM;
        character.AddComponent<Animator>();
        // Set before Enemy runs, because Enemy reads it for each dino's target.
        GM.Character = character;

        var car = Add("Car", x: 1000);
        var player = car.AddComponent<Player>();
        car.AddComponent<RCC_CarControllerV3>();
        player.GM = GM;
        player.Arrow = Add("Arrow", parent: car);
        // CarCube's BoxCollider is what enter, stay and exit pass on when CarCube is the second
        // object named.
        player.Cube = Add("CarCube", "CarCube", car);
        player.Cube.AddComponent<BoxCollider>();
        // gameplay.count indexes this array to pick the driven car, so with one car only index 0
        // is valid.
        GM.playerCar = new[] { car };

        // Only levels 1, 2 and 7 have rings.
        GM.ringL1 = Rings(1);
        GM.ringL2 = Rings(2);
        GM.ringL7 = Rings(7);
        // The finish line's tag begins with a lower-case f.
        Add("Water", "Water", x: 3000).AddComponent<BoxCollider>();
        Add("FinishLine", "finishLine", x: 4000).AddComponent<BoxCollider>();
        Enemy("Enemy", 1000);
        Enemy("Enemy2", 2000);

        var friend = Add("FriendDino", z: -1000);
        friend.AddComponent<Animation>();
        friend.AddComponent<FriendDino>().GM = GM;
        var other = Add("OtherPerson", x: -1000);
        other.AddComponent<Animator>();
        other.AddComponent<OtherPerson>().GM = GM;

        GM.MainCamera = Add("MainCamera");
        var camera = GM.MainCamera.AddComponent<SuccessCamera>();
        camera.GM = GM;
        camera.Player = character.transform;
        Add("Marker").AddComponent<RefreshPosition>().GM = GM;

        // A 4x4 terrain with four layers, layer 0 painted.
        var data = new TerrainData(4, 4, 4);
        // Indexes are [x, y, layer]; i = 6 sets [1, 2, 0], so layer 0 sums to 16 and the other
        // layers to 0.
        var paint = new float[4, 4, 4];
        for (int i = 0; i < 16; i++)
            paint[i / 4, i % 4, 0] = 1;
        data.SetAlphamaps(0, 0, paint);
        var terrain = Add("Terrain");
        terrain.AddComponent<Terrain>().terrainData = data;
        terrain.AddComponent<TerrainTextureChanger>().terrain = terrain.GetComponent<Terrain>();

        var settings = Add("Settings");
        settings.AddComponent<FullScreenOption>();
        settings.AddComponent<ShaderQuality>();
        GM.CarButton = Add("CarButton");
        GM.CarButton.SetActive(false);
    }

    /// <summary>
    /// Offsets x and z from where AddChild put the object; a child starts at its parent's position,
    /// so the Arrow sits at the car's (1000, 0, 0).
    /// </summary>
    GameObject Add(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float z = 0)
    {
        var go = TWTools.AddChild(parent);
        go.name = name;
        go.tag = tag;
        go.transform.position += new Vector3(x, 0, z);
        return go;
    }

    /// <summary>
    /// For example, level 2's ring 1 is RingL2_1 at (2010, 0, 20).
    /// </summary>
    GameObject[] Rings(int level) => Enumerable.Range(0, 3).Select(i =>
    {
        var ring = Add($"RingL{level}_{i}", "CheckPoint", x: 2000 + 10 * i, z: 10 * level);
        ring.AddComponent<MapMarker>();
        ring.AddComponent<BoxCollider>();
        return ring;
    }).ToArray();

    void Enemy(string name, float z)
    {
        var enemy = Add(name, "Enemy", z: z);
        var dino = enemy.AddComponent<EnemyDino>();
        enemy.AddComponent<MapMarker>();
        enemy.AddComponent<Animation>();
        enemy.AddComponent<CharacterController>();
        dino.GM = GM;
        dino.Target = GM.Character.transform;
        dino.deadPerson = Add(name == "Enemy" ? "DeadPerson" : "DeadPerson2", parent: enemy);
    }

    // Any object of the scene by name, active or not.
    public GameObject Get(string name) =>
        StandIn.Scene.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);

    // Plays one command line; a wrong one prints an error line.
    public void Run(string line)
    {
        // Text after # is dropped and empty words are removed, so a blank or comment-only line
        // plays nothing.
        var w = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (w.Length > 0)
                Play(w);
        }
        catch (Exception e)
        {
            // A missing word, a bad number or an unknown name prints one line, and the loop goes
            // on with the next line.
            Console.WriteLine($"error: {line.Trim()}: {e.Message}");
        }
    }

    void Play(string[] w)
    {
        switch (w[0])
        {
            case "set":
                // Only public value-type fields pass, so Level and the flags can be set but no
                // GameObject; "set Level 2" converts the text to an int.
                var field = typeof(GameManager).GetField(w[1]);
                if (field == null || !field.FieldType.IsValueType)
                    throw new ArgumentException("no GameManager flag or number " + w[1]);
                field.SetValue(GM, Convert.ChangeType(w[2], field.FieldType));
                break;
            case "active":
                TWTools.SetActive(Get(w[1]), w[2] == "on" || (w[2] == "off" ? false : throw new ArgumentException("on or off")));
                break;
            case "put":
                Get(w[1]).transform.position = new Vector3(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4]));
                break;
            case "press":
                // Key names ignore case; Input sees the press from the next frame that a wait
                // plays.
                StandIn.Press(Enum.Parse<KeyCode>(w[1], true));
                break;
            case "release":
                StandIn.Release(Enum.Parse<KeyCode>(w[1], true));
                break;
            case "quality":
                QualitySettings.SetQualityLevel(int.Parse(w[1]));
                break;
            case "enter" or "stay" or "exit":
                var other = Get(w[2]).GetComponent<Collider>() ?? throw new ArgumentException(w[2] + " has no collider");
                // stay becomes OnTriggerStay, which is sent to the first object with the second
                // object's collider as its argument.
                Get(w[1]).SendMessage("OnTrigger" + char.ToUpper(w[0][0]) + w[0][1..], other);
                break;
            case "wait":
                // The count is rounded at 60 frames a second: wait 0.02 is one frame and wait 1.9
                // is 114 frames.
                for (int i = (int)Math.Round(float.Parse(w[1]) * 60); i > 0; i--)
                    StandIn.Step(1 / 60f);
                break;
            case "show":
                Show();
                break;
            default:
                throw new ArgumentException("unknown command");
        }
    }

    void Show()
    {
        foreach (var o in StandIn.Scene)
        {
            var bools = o.GetComponent<Animator>()?.bools.Select(b => $"{b.Key}={b.Value}");
            Console.WriteLine($"{o.name} {(o.activeSelf ? "on" : "off")} at {o.transform.position} facing {o.transform.eulerAngles.y:0} {o.GetComponent<Animation>()?.playing}{string.Join(" ", bools ?? [])}");
        }
        // Only value-type fields declared on GameManager itself are listed.
        Console.WriteLine(string.Join(" ", typeof(GameManager).GetFields().Where(f => f.FieldType.IsValueType && f.DeclaringType == typeof(GameManager)).Select(f => $"{f.Name}={f.GetValue(GM)}")));
        Console.WriteLine($"screen {Screen.width}x{Screen.height} fullScreen={Screen.fullScreen} shaderLOD={Shader.globalMaximumLOD}");
        Console.WriteLine("terrain layers " + string.Join(" ", Layers()));
    }

    // The terrain's weight in each of its four layers.
    public float[] Layers()
    {
        var data = Get("Terrain").GetComponent<Terrain>().terrainData;
        var maps = data.GetAlphamaps(0, 0, data.alphamapWidth, data.alphamapHeight);
        // Flattening keeps the layer index fastest, so element n is in layer n % 4, which holds
        // only while there are four layers; after the constructor this gives 16, 0, 0, 0.
        return Enumerable.Range(0, 4).Select(k => maps.Cast<float>().Where((_, n) => n % 4 == k).Sum()).ToArray();
    }
}
