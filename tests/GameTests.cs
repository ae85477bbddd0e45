// One test a job of ../shared/JOBS.md: the scripts under src/ in the example's scenes, played frame by frame.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the scripts in the scenes Program registers, one 0.1-second engine frame at a time, and
/// checks positions, tags, the score text and the active scene. Engine, Input and GameManager's
/// fields are static, so the constructor resets them and reloads Easy before each test, and the
/// assembly's tests run one after another. Objects a test places or shoots join the scene at once
/// but run Start only in the next Frame, and destroyed objects leave only when that frame ends.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Runs once for the class, while xUnit builds a new instance for each test, so the constructor
    /// below runs before every test.
    /// </summary>
    static GameTests()
    {
        Program.RegisterScenes();
    }

    // Each test starts in a new Easy scene with the spawner off; the scripts' statics are reset.
    public GameTests()
    {
        // These statics outlive scene loads, so values from an earlier test would otherwise carry
        // over.
        GameManager.gameSpeed = 1.0f;
        GameManager.score = 0;
        GameManager.gameOver = false;
        Load("Easy");
        // Only this scene's spawner is switched off, so tests see just the enemies they place; a
        // later Load builds a fresh, active spawner.
        Find<EnemySpawner>().isActive = false;
    }

    static void Load(string name)
    {
        SceneManager.LoadScene(name);
        // LoadScene only marks the scene as pending; EndFrame builds it now without running a
        // frame, so no script has started yet.
        Engine.EndFrame();
    }

    static void Frames(int count, params KeyCode[] keys)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(0.1f, keys, null);
        }
    }

    static void Click(float x, float y)
    {
        Engine.Frame(0.1f, new KeyCode[0], new Vector3(x, y, 0));
    }

    static T Find<T>() where T : Component
    {
        return Engine.scene.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    static GameObject[] Tagged(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag);
    }

    static Vector3 At(GameObject obj)
    {
        return obj.transform.position;
    }

    // One of the spawner's enemy prefabs (0 Enemy, 1 SprayEnemy, 2 ShooterEnemy, 3 SuicideEnemy), placed.
    static GameObject Place(int enemy, float x, float y)
    {
        // Instantiate copies field values, so the enemy keeps the bullet, speed 3 and
        // bulletSpawnDist 2 that Program gave the prefab.
        return Object.Instantiate(Find<EnemySpawner>().enemies[enemy], new Vector3(x, y, 0), Quaternion.identity);
    }

    static Bullet Shot(float x, float y, bool playerBullet)
    {
        var bullet = Object.Instantiate(Find<PlayerMovement>().bullet, new Vector3(x, y, 0), Quaternion.identity).GetComponent<Bullet>();
        bullet.playerBullet = playerBullet;
        return bullet;
    }

    /// <summary>
    /// Clicks are GUI pixels with the origin top-left; y 225 falls on no button, so the menu stays
    /// and no player exists.
    /// </summary>
    [Theory]
    [InlineData(400, 160, "Easy")]
    [InlineData(400, 290, "Medium")]
    [InlineData(400, 430, "Hard")]
    [InlineData(400, 225, "Menu")]
    public void MenuButtonLoadsItsScene(float x, float y, string scene)
    {
        Load("Menu");
        Click(x, y);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        Assert.Equal(scene != "Menu", Tagged("Player").Length == 1);
    }

    [Fact]
    public void PlayerMovesAndStopsAtBounds()
    {
        var player = Tagged("Player")[0];
        Frames(3, KeyCode.D);
        // Three frames move 3 units, one unit a frame; twenty more would reach 22, but the player
        // stops at 11, and at -11 on the left.
        Assert.Equal(3.0f, At(player).x, 3);
        Frames(1, KeyCode.A);
        Assert.Equal(2.0f, At(player).x, 3);
        Frames(20, KeyCode.D);
        Assert.Equal(11.0f, At(player).x);
        Frames(40, KeyCode.A);
        Assert.Equal(-11.0f, At(player).x);
    }

    [Fact]
    public void SpaceFiresAfterTheDelayAndTheBulletFliesUp()
    {
        // Space stays held: no shot in the first three frames, one by the sixth, and no second one
        // in the next two.
        Frames(3, KeyCode.Space);
        Assert.Empty(Tagged("Bullet"));
        Frames(3, KeyCode.Space);
        var bullet = Assert.Single(Tagged("Bullet"));
        float y = At(bullet).y;
        Assert.True(y > At(Tagged("Player")[0]).y);
        Frames(2, KeyCode.Space);
        Assert.Single(Tagged("Bullet"));
        Assert.True(At(bullet).y > y);
    }

    [Fact]
    public void WAndSChangeTheGameSpeedWithinItsLimits()
    {
        float[] expected = { 4.0f, 4.0f, 1.0f, 0.25f, 0.25f };
        KeyCode[] presses = { KeyCode.W, KeyCode.W, KeyCode.S, KeyCode.S, KeyCode.S };
        for (int i = 0; i < presses.Length; i++)
        {
            // A key frame then an empty one, so GetKeyDown fires once per press: 1 to 4, held at
            // 4, then 1, 0.25, held at 0.25.
            Frames(1, presses[i]);
            Frames(1);
            Assert.Equal(expected[i], GameManager.gameSpeed);
        }
    }

    [Fact]
    public void PlayerBulletKillsAnEnemyAndScores()
    {
        // 1.2 apart, outside the 1-unit contact distance, so the first frame's check misses and
        // they must close in during Update to touch in the second.
        Place(0, 5, 1.2f);
        Shot(5, 0, true);
        Frames(2);
        Assert.Empty(Tagged("Enemy"));
        Assert.Empty(Tagged("Bullet"));
        Assert.Equal("Score: 100", Find<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void SpawnerSendsEnemiesFromItsListUntilSwitchedOff()
    {
        // Reloads so this scene's spawner is active.
        Load("Easy");
        var spawner = Find<EnemySpawner>();
        spawner.activationDelay = 1.0f;
        // With activationDelay 1.0 there is no enemy after 9 frames, one after 21 and two after
        // 31.
        Frames(9);
        Assert.Empty(Tagged("Enemy"));
        Frames(12);
        Assert.Single(Tagged("Enemy"));
        Frames(10);
        var enemies = Tagged("Enemy");
        Assert.Equal(2, enemies.Length);
        Assert.All(enemies, e => Assert.Contains(spawner.enemies, p => p.GetComponent<Enemy>().GetType() == e.GetComponent<Enemy>().GetType()));
        spawner.isActive = false;
        Frames(15);
        Assert.Empty(Tagged("Enemy").Except(enemies));
    }

    [Fact]
    public void BasicEnemyFallsFiresDownAndLeaves()
    {
        var enemy = Place(0, 5, 2);
        Frames(1);
        Assert.True(At(enemy).y < 2);
        Frames(5);
        var bullet = Assert.Single(Tagged("Bullet")).GetComponent<Bullet>();
        Assert.False(bullet.playerBullet);
        float y = At(bullet.gameObject).y;
        Frames(1);
        Assert.True(At(bullet.gameObject).y < y);
        Frames(30);
        Assert.Empty(Tagged("Enemy"));
    }

    [Fact]
    public void SprayEnemyFiresAFanOfFiveThenPauses()
    {
        Place(1, 5, 2);
        Frames(10);
        var shots = Tagged("Bullet");
        var fan = shots.Select(b => b.GetComponent<Bullet>()).ToArray();
        // Tagged lists bullets in creation order; the fan runs right, up-right, up, up-left, left.
        Assert.Equal(new[] { 1, 1, 0, -1, -1 }, fan.Select(b => System.Math.Sign(b.moveDir.x)));
        Assert.Equal(new[] { 0, 1, 1, 1, 0 }, fan.Select(b => System.Math.Sign(b.moveDir.y)));
        Frames(3);
        Assert.Empty(Tagged("Bullet").Except(shots));
    }

    [Fact]
    public void ShooterEnemyTurnsAtTheBoundsAndDiesToABullet()
    {
        var right = Place(2, 11, 2);
        var left = Place(2, -11, 2);
        Frames(1);
        // Equal drops in x and y mean the right one moves diagonally down and left from the bound
        // at 11.
        Assert.Equal(11 - At(right).x, 2 - At(right).y, 3);
        Assert.True(At(right).x < 11);
        Assert.True(At(left).x > -11);
        // Half a unit below, inside contact distance, so the next frame's check touches it even
        // with an enemy bullet.
        Shot(At(right).x, At(right).y - 0.5f, false);
        Frames(1);
        Assert.DoesNotContain(right, Tagged("Enemy"));
    }

    [Fact]
    public void SuicideEnemySteersTowardThePlayer()
    {
        var enemy = Place(3, 5, 2);
        Frames(1);
        Assert.True(At(enemy).x < 5);
        Assert.True(At(enemy).y < 2);
        // After game over, with the player gone, it falls straight down
        Object.Destroy(Tagged("Player")[0]);
        Frames(1);
        var late = Place(3, 5, 2);
        Frames(1);
        // With no player to steer toward, x stays exactly 5.
        Assert.Equal(5.0f, At(late).x);
        Assert.True(At(late).y < 2);
    }

    [Fact]
    public void BulletsLeaveTheScreen()
    {
        // Just past the 5 units from the camera at 0 to the screen's edge; the first frame
        // disables the collider, the second removes both.
        var up = Shot(3, 5.2f, true);
        var down = Shot(-3, -5.2f, false);
        Frames(1);
        Assert.False(up.gameObject.GetComponent<Collider2D>().enabled);
        Assert.Equal(2, Tagged("Bullet").Length);
        Frames(1);
        Assert.Empty(Tagged("Bullet"));
    }

    [Fact]
    public void EnemyBulletOrEnemyOnThePlayerEndsTheGame()
    {
        foreach (bool byBullet in new[] { true, false })
        {
            Load("Easy");
            GameManager.gameOver = false;
            Place(0, 5, 2);
            if (byBullet)
            {
                // Half a unit from the player at (0, -4), so contact comes in the first frame's
                // check.
                Shot(0, -3.5f, false);
            }
            else
            {
                Place(0, 0, -3.5f);
            }
            Frames(1);
            Assert.Empty(Tagged("Player"));
            // Even the enemy at (5, 2), far from the player, must be gone.
            Assert.Empty(Tagged("Enemy"));
            Assert.True(GameManager.gameOver);
        }
    }

    [Fact]
    public void GameOverButtonsRetryOrGoToTheMenu()
    {
        GameManager.gameOver = true;
        GameManager.score = 300;
        // Pixel (400, 200) is expected to retry, reloading Easy and clearing game over; (400, 400)
        // to go to the menu.
        Click(400, 200);
        Assert.Equal("Easy", SceneManager.GetActiveScene().name);
        Assert.False(GameManager.gameOver);
        Frames(1);
        Assert.Equal("Score: 0", Find<UnityEngine.UI.Text>().text);
        GameManager.gameOver = true;
        Click(400, 400);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }
}
