// One test a job, on GameScene as Program.cs builds it.
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test reloads GameScene. timeScale is
    /// static and a game over drives it to 0, so it is reset here.
    /// </summary>
    public GameTests()
    {
        Time.timeScale = 1;
        Engine.scenes["GameScene"] = Program.GameScene;
        SceneManager.LoadScene("GameScene");
    }

    /// <summary>
    /// Checks the condition before each frame and stops after at most 400 frames, so a condition
    /// that never fails still ends. Returns the number of frames run.
    /// </summary>
    private static int Run(System.Func<bool> condition, bool space = false)
    {
        int frames = 0;
        for (; condition() && frames < 400; frames++)
        {
            Engine.Frame(space);
        }
        return frames;
    }

    /// <summary>
    /// The captured count is tested and then decremented: 3 gives true three times, so three frames
    /// run.
    /// </summary>
    private static void Run(int frames, bool space = false) => Run(() => frames-- > 0, space);

    private static GameObject With<T>() => Engine.objects.Find(o => o.GetComponent<T>() != null);

    private static string Text() => With<DirectorController>().GetComponent<DirectorController>().textMeshProUGUI.text;

    [Fact]
    public void DirectorShowsTime()
    {
        // 50 frames of 0.02 s make 1.00.
        Run(50);
        Assert.Equal("TIME : 1.00", Text());
    }

    [Fact]
    public void SpaceJumpsOnlyFromTheGround()
    {
        var player = With<PlayerController>();
        var body = player.GetComponent<Rigidbody2D>();
        Run(1, true);
        Assert.Equal("Jump", player.GetComponent<Animator>().state);
        Run(10);
        float rising = body.velocity.y;
        // Space pressed in mid-air must not jump again: the player stays high and gravity keeps
        // lowering velocity.y.
        Run(1, true);
        Assert.True(player.transform.position.y > 0.5f && body.velocity.y < rising);
        Run(100);
        Assert.Equal("Walk", player.GetComponent<Animator>().state);
    }

    // Returns where the first T spawned.
    private static float SpawnScrollAndGo<T>(float screenOver)
    {
        Run(() => With<T>() == null);
        var spawned = With<T>().transform;
        float x = spawned.position.x;
        Run(1);
        Assert.Equal(x - 0.1f, spawned.position.x, 4);
        // Placed 0.05 right of the limit, so the next 0.1 step carries it past, and after that
        // frame it must be gone.
        spawned.position.x = screenOver + 0.05f;
        Run(1);
        Assert.Null(With<T>());
        return x;
    }

    [Fact]
    public void ObstaclesSpawnScrollAndGo()
    {
        Assert.InRange(SpawnScrollAndGo<EnemyController>(-20), 12, 15);
    }

    [Fact]
    public void BackgroundsSpawnScrollAndGo()
    {
        // So that no obstacle ends the game first.
        Engine.objects.Remove(With<PlayerController>());
        // 200 frames are 4 s of game time at 0.02 s each.
        Assert.InRange(Run(() => With<BGController>() == null), 200, 201);
        Assert.Equal(20, SpawnScrollAndGo<BGController>(-21));
    }

    [Fact]
    public void TouchingAnObstacleEndsTheGameAndReloads()
    {
        var player = With<PlayerController>();
        Run(() => Time.timeScale > 0);
        var over = Text();
        Assert.StartsWith("GAME OVER  TIME : ", over);
        Assert.Equal("Die", player.GetComponent<Animator>().state);
        // Frozen until the reload 2 real seconds later.
        Assert.InRange(Run(() => With<PlayerController>() == player && Text() == over), 99, 101);
        Run(1);
        // The first frame after the reload shows one 0.02 s step.
        Assert.Equal("TIME : 0.02", Text());
    }
}
