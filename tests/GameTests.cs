/*
 * Tests drive the game scripts through Engine one frame at a time. Each test builds its objects by
 * hand in an empty scene, sets Input.axes, runs Frames and checks positions, scores and scenes.
 * Engine and Input are static and shared, so the assembly turns off parallel tests, and the
 * constructor clears the axes and loads a fresh scene first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// The scene load takes effect at the end of this frame and clears Engine.objects and the
    /// started set, so scripts made by the test get Start again. No builder for "Test" is
    /// registered here.
    /// </summary>
    public GameTests()
    {
        Input.axes.Clear();
        SceneManager.LoadScene("Test");
        Frames(1);
    }

    static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
            Engine.Frame();
    }

    static T Make<T>() where T : Component, new() => new GameObject("test").AddComponent<T>();

    static controleVertical MakePlayer()
    {
        var player = Make<controleVertical>();
        player.player = player.gameObject;
        player.points = player.gameObject.AddComponent<TextMesh>();
        return player;
    }

    [Fact]
    public void Fire1LoadsTheNextScene()
    {
        Make<GameStart>();
        // The test expects two scene switches in two frames. A scene asked for during a frame
        // loads at the end of that frame, and Fire1 stays nonzero across both frames.
        Engine.builders["Game"] = () => Make<GameOverControl>();
        Frames(1);
        Assert.Equal("Test", Engine.scene);
        Input.axes["Fire1"] = 1;
        Frames(2);
        Assert.Equal("GameStart", Engine.scene);
    }

    [Fact]
    public void PlayerMovesCatchesSpheresAndDies()
    {
        var player = MakePlayer();
        player.gameObject.AddComponent<Player>();
        player.gameObject.AddComponent<Collider2D>();
        var spawn = Make<SpawnEsferas>();
        spawn.prefab = GameObject.Prefab("esfera");
        spawn.prefab.tag = "esfera";
        spawn.prefab.AddComponent<Collider2D>();
        spawn.esfera = new();
        spawn.maxEsfera = 1;
        spawn.rateSpawn = 0.5f;
        spawn.transform.position = new Vector3(-2.16f, 0, 0);
        Frames(24);
        Assert.Equal(-2.16f, player.transform.position.x);
        Frames(1);
        Assert.Equal(11, player.scoore);
        Assert.DoesNotContain(spawn.esfera.Single(), Engine.objects);
        player.maxheight = 1;
        player.minheight = 0;
        player.speedY = 3;
        player.speedX = 0.44f;
        // With both axes held, x moves by speedX: -2.16 + 0.44 = -1.72. Moving y by 3 would
        // overshoot, so y is expected at maxheight 1, then at minheight 0 once Vertical is -1.
        Input.axes["Horizontal"] = 1;
        Input.axes["Vertical"] = 1;
        Frames(1);
        Assert.Equal(new Vector3(-1.72f, 1, 0), player.transform.position);
        Assert.Equal("11", player.points.text);
        Input.axes["Vertical"] = -1;
        Frames(1);
        Assert.Equal(new Vector3(-1.28f, 0, 0), player.transform.position);
        // The axes are still held, so the player keeps closing in at 0.44 a frame. At -0.84 it is
        // within the two radii of 0.5 of the wall at the origin, which is a plain collision that
        // leaves the score unchanged. At -0.40 the trigger contact is expected to end the game.
        var wall = Make<Collider2D>();
        Frames(1);
        Assert.Equal(11, player.scoore);
        wall.isTrigger = true;
        Frames(1);
        Assert.Equal("GameOver", Engine.scene);
    }

    [Fact]
    public void EnemiesMoveScoreSpeedUpAndLeave()
    {
        var player = MakePlayer();
        var spawn = Make<SpawnEnemy>();
        spawn.prefab = GameObject.Prefab("enemy");
        var behaviour = spawn.prefab.AddComponent<enemyBehavior>();
        behaviour.speed = -5;
        behaviour.enemy = spawn.prefab;
        spawn.prefab.AddComponent<AudioSource>();
        spawn.enemy = new();
        spawn.maxEnemy = 1;
        spawn.rateSpawn = 0.5f;
        spawn.maxheight = 1;
        spawn.transform.position = new Vector3(1, 0, 0);
        Frames(1);
        var enemy = spawn.enemy.Single();
        Assert.False(enemy.activeSelf);
        Frames(24);
        Assert.Equal(1, enemy.transform.position.x);
        Assert.Contains(enemy.transform.position.y, new[] { 0f, 1f });
        Frames(1);
        // A speed of -5 times deltaTime 0.02 moves the enemy 0.1 a frame. The check uses four
        // decimals because float sums drift.
        Assert.Equal(0.9f, enemy.transform.position.x, 4);
        Frames(20);
        Assert.Equal(1, player.scoore);
        behaviour = enemy.transform.GetComponent<enemyBehavior>();
        foreach (var (score, speed, rate) in new[] { (20, -8f, 1.3f), (50, -10f, 1f), (100, -12f, 0.8f) })
        {
            player.scoore = score;
            Frames(1);
            Assert.Equal((speed, rate), (behaviour.speed, spawn.rateSpawn));
        }
        player.scoore = 0;
        spawn.rateSpawn = 100;
        Frames(50);
        Assert.False(enemy.activeSelf);
        spawn.rateSpawn = 0;
        Frames(7);
        Assert.Equal(1, player.scoore);
    }

    [Fact]
    public void InstaciadorSendsSpheresThatExpire()
    {
        var instaciador = Make<Instaciador>();
        instaciador.transform.position = new Vector3(10, 1, 0);
        var esfera = GameObject.Prefab("esfera");
        esfera.AddComponent<esferaBehavior>().speed = -5;
        esfera.AddComponent<Esfera>().tempoMaximoVida = 4;
        instaciador.objetos = new[] { GameObject.Prefab("skipped"), esfera };
        instaciador.valorMinimoRandom = 1;
        // A deferred query that each assertion runs again, so it follows copies as they appear in
        // and leave Engine.objects.
        var copies = Engine.objects.Where(o => o.name == "esfera");
        Frames(245);
        Assert.Empty(copies);
        Frames(10);
        var position = copies.Single().transform.position;
        Assert.Equal(1, position.y);
        Frames(1);
        Assert.Equal(position.x - 0.1f, copies.Single().transform.position.x, 4);
        Frames(150);
        Assert.Equal(2, copies.Count());
        Frames(50);
        Assert.Single(copies);
    }

    [Fact]
    public void BackgroundOffsetGrowsBySpeed()
    {
        var background = Make<Renderer>();
        background.gameObject.AddComponent<MoveOffSet>().speed = 2;
        Frames(3);
        Assert.Equal(0.006f, background.material.offset.x, 5);
    }
}
