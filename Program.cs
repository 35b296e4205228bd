// Does the Unity editor's and player's part: builds GameScene and plays it on one console line.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Returns new objects on each call, so every scene load starts fresh. The Background and
    /// Obstacle objects live only in the generators' fields, not in the array, so they are not in
    /// Engine.objects and get no Start or frame calls of their own.
    /// </summary>
    public static GameObject[] GameScene() => new[]
    {
        new GameObject("Ground", 0, -1, new BoxCollider2D()),
        new GameObject("Player", 0, 0, new Rigidbody2D(), new Animator(), new PlayerController()),
        new GameObject("DirectorController", 0, 0, new DirectorController { textMeshProUGUI = new TextMeshProUGUI() }),
        new GameObject("Generator", 20, 0, new GeneratorController { bgPrefabs = new GameObject("Background", 0, 0, new BGController()) }),
        new GameObject("GimikGenerator", 12, 0, new GimikGeneratorController
        {
            enemyPrefabs = new[] { new GameObject("Obstacle", 0, 0, new EnemyController(), new BoxCollider2D()) { tag = "Enemy" } },
        }),
    };

    private static void Main()
    {
        Engine.scenes["GameScene"] = GameScene;
        SceneManager.LoadScene("GameScene");
        while (true)
        {
            // ReadKey consumes one waiting key, so space counts for this frame only when it is the
            // first key in the buffer.
            Engine.Frame(Console.KeyAvailable && Console.ReadKey(true).Key == ConsoleKey.Spacebar);
            // x = -3 to 16: obstacles and the player, raised in the air.
            var line = new string('_', 20).ToCharArray();
            foreach (var o in Engine.objects.FindAll(o => o.CompareTag("Enemy") && o.transform.position.x is > -3 and < 16))
            {
                // Truncation turns x into a column: x = 5.7 gives 5 + 3 = column 8, and x = -2.5
                // gives -2 + 3 = column 1.
                line[(int)o.transform.position.x + 3] = '#';
            }
            // Column 3 is x = 0, and the player mark overwrites any obstacle drawn there.
            line[3] = GameObject.Find("Player").transform.position.y > 0.5f ? '\u1D3E' : 'P';
            // The carriage return redraws the same console line, and padding the text to 30
            // characters blanks out what is left of a longer earlier message.
            Console.Write($"\r{new string(line)}  {GameObject.Find("DirectorController").GetComponent<DirectorController>().textMeshProUGUI.text,-30}");
            System.Threading.Thread.Sleep(20);
        }
    }
}
