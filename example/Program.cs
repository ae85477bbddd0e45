// The console host: it does the Unity editor's part on the engine stand-in (stubs/UnityEngine), not the editor.
// It builds the scenes' objects in code, plays one frame a line of standard input and prints each frame as text.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    // The tags whose objects have a collider, and are printed each frame.
    static readonly string[] bodies = { "Player", "Enemy", "Bullet" };

    // The scenes' values: references, tags and positions; the player's bulletSpawnDist and the enemies'
    // speed and bulletSpawnDist, so that bullets start clear of who fires them and leave them.
    public static void RegisterScenes()
    {
        // The bullet prefab comes first because the player and every enemy prefab keep a reference
        // to it.
        var bullet = Prefab<Bullet>("Bullet", "Bullet");
        var enemies = new[] { Enemy<Enemy>(bullet), Enemy<SprayEnemy>(bullet), Enemy<ShooterEnemy>(bullet), Enemy<SuicideEnemy>(bullet) };
        var camera = Prefab<Camera>("Main Camera", "MainCamera");
        var menu = Prefab<Menu>("Menu");
        var score = Prefab<Text>("Score");
        var manager = Prefab<GameManager>("GameManager");
        var player = Prefab<PlayerMovement>("Player", "Player");
        player.GetComponent<PlayerMovement>().bullet = bullet;
        player.GetComponent<PlayerMovement>().bulletSpawnDist = 1.5f;
        var spawner = Prefab<EnemySpawner>("EnemySpawner");
        spawner.GetComponent<EnemySpawner>().enemies = enemies;
        Engine.scenes["Menu"] = () =>
        {
            Place(camera, 0, 0);
            Place(menu, 0, 0);
        };
        Action play = () =>
        {
            Place(camera, 0, 0);
            var text = Place(score, 0, 0).GetComponent<Text>();
            Place(manager, 0, 0).GetComponent<GameManager>().displayScore = text;
            Place(player, 0, -4);
            Place(spawner, 0, 6);
        };
        // The three difficulty scenes share one builder, so they hold the same objects.
        Engine.scenes["Easy"] = Engine.scenes["Medium"] = Engine.scenes["Hard"] = play;
    }

    /// <summary>
    /// An object made with new stays out of the scene, and only Place puts copies in.
    /// </summary>
    static GameObject Prefab<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        var prefab = new GameObject(name) { tag = tag };
        prefab.AddComponent<T>();
        if (bodies.Contains(tag))
        {
            prefab.AddComponent<Collider2D>();
        }
        return prefab;
    }

    static GameObject Enemy<T>(GameObject bullet) where T : Enemy, new()
    {
        var prefab = Prefab<T>(typeof(T).Name, "Enemy");
        prefab.GetComponent<T>().bullet = bullet;
        prefab.GetComponent<T>().speed = 3.0f;
        prefab.GetComponent<T>().bulletSpawnDist = 2.0f;
        return prefab;
    }

    static GameObject Place(GameObject prefab, float x, float y)
    {
        return UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
    }

    // Each line of input is one frame: the keys held (A, D, W, S, Space) and at most one "click X Y".
    static void Main()
    {
        // Invariant culture keeps the decimal point a dot, both for float.Parse on click numbers
        // and for the printed positions.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        RegisterScenes();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        // This applies the pending load, so the Menu objects exist before the first frame.
        Engine.EndFrame();
        string line;
        for (int frame = 1; (line = Console.ReadLine()) != null; frame++)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Words match key names in any case, and a word that names no key, such as click or a
            // number, is ignored.
            var keys = Enum.GetValues<KeyCode>().Where(k => words.Contains(k.ToString(), StringComparer.OrdinalIgnoreCase));
            int at = Array.FindIndex(words, w => w.ToLower() == "click");
            // A click needs two numbers after the word, and with fewer the frame has no click. A
            // non-number there makes float.Parse throw.
            Vector3? click = at >= 0 && at + 2 < words.Length ? new Vector3(float.Parse(words[at + 1]), float.Parse(words[at + 2]), 0) : null;
            Engine.Frame(0.1f, keys.ToArray(), click);
            // The Menu scene has no Text, so the score column is empty there.
            var score = Engine.scene.Select(g => g.GetComponent<Text>()).FirstOrDefault(t => t != null);
            var objects = Engine.scene.Where(g => bodies.Contains(g.tag))
                .Select(g => $"{g.name}({g.transform.position.x:0.##},{g.transform.position.y:0.##})");
            Console.WriteLine($"{frame} {UnityEngine.SceneManagement.SceneManager.GetActiveScene().name} | {score?.text} | "
                + string.Join(" ", objects) + " | buttons: " + string.Join(" ", Engine.buttons));
        }
    }
}
