// The start: builds the three scenes in code, as the editor would, and plays them from typed input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Registers one builder per scene name, which Engine runs after clearing the old scene, then loads
// GameStart and plays frames from standard input until the input ends. Each input line sets the
// axes, runs its frames and prints the active objects with their positions, the score text and the
// background offset. Enemy and sphere templates are made as prefabs, which are kept out of the
// scene, so only their copies update and collide.
Engine.builders["GameStart"] = () => new GameObject("GameStart").AddComponent<GameStart>();
Engine.builders["GameOver"] = () => new GameObject("GameOver").AddComponent<GameOverControl>();
Engine.builders["Game"] = () =>
{
    var background = new GameObject("Background");
    background.AddComponent<Renderer>();
    background.AddComponent<MoveOffSet>().speed = 1;

    var player = new GameObject("Player").AddComponent<controleVertical>();
    player.player = player.gameObject;
    player.points = player.gameObject.AddComponent<TextMesh>();
    player.maxheight = 3;
    player.minheight = -3;
    player.speedY = 0.1f;
    player.speedX = 0.1f;
    player.gameObject.AddComponent<Player>();
    player.gameObject.AddComponent<Collider2D>();

    // The enemy is a prefab outside Engine.objects, so it gets no Start, Update or contacts until
    // it is copied.
    var enemy = GameObject.Prefab("Enemy");
    var behaviour = enemy.AddComponent<enemyBehavior>();
    behaviour.speed = -6;
    behaviour.enemy = enemy;
    enemy.AddComponent<AudioSource>();
    enemy.AddComponent<Collider2D>().isTrigger = true;
    var spawnEnemy = new GameObject("SpawnEnemy").AddComponent<SpawnEnemy>();
    spawnEnemy.transform.position = new Vector3(10, 0, 0);
    spawnEnemy.enemy = new();
    spawnEnemy.rateSpawn = 1.5f;
    spawnEnemy.maxEnemy = 4;
    spawnEnemy.minheight = -3;
    spawnEnemy.maxheight = 3;
    spawnEnemy.prefab = enemy;

    var spawnEsferas = new GameObject("SpawnEsferas").AddComponent<SpawnEsferas>();
    spawnEsferas.transform.position = new Vector3(10, 0, 0);
    spawnEsferas.esfera = new();
    spawnEsferas.rateSpawn = 2;
    spawnEsferas.maxEsfera = 4;
    spawnEsferas.minheight = -1.5f;
    spawnEsferas.maxheight = 1.5f;
    spawnEsferas.prefab = Sphere();

    var instaciador = new GameObject("Instaciador").AddComponent<Instaciador>();
    instaciador.transform.position = new Vector3(10, 0, 0);
    // Sphere() runs again here, so this prefab is separate from the one SpawnEsferas holds, and
    // only this one gets Esfera with tempoMaximoVida 5.
    instaciador.objetos = new[] { Sphere() };
    instaciador.objetos[0].AddComponent<Esfera>().tempoMaximoVida = 5;
};

SceneManager.LoadScene("GameStart");
Engine.Frame();
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ');
    // If the last word is a number, it is the frame count: "up 3" runs three frames with Vertical
    // 1, and "fire" runs one frame. "up down" cancels Vertical to 0.
    int frames = int.TryParse(words.LastOrDefault(), out int n) ? n : 1;
    Input.axes["Vertical"] = (words.Contains("up") ? 1 : 0) - (words.Contains("down") ? 1 : 0);
    Input.axes["Horizontal"] = (words.Contains("right") ? 1 : 0) - (words.Contains("left") ? 1 : 0);
    for (int i = 0; i < frames; i++)
    {
        // Fire1 is nonzero only on the first of these frames, because GetButtonDown here reports
        // every frame on which the axis is nonzero.
        Input.axes["Fire1"] = i == 0 && words.Contains("fire") ? 1 : 0;
        Engine.Frame();
    }
    var shown = Engine.objects.Where(o => o.activeSelf).Select(o => $"{o.name} ({o.transform.position.x:0.00}, {o.transform.position.y:0.00})");
    // FindObjectOfType looks only at active objects and gives null when none match, so in
    // GameStart the score and offset print empty.
    var points = GameObject.FindObjectOfType(typeof(TextMesh)) as TextMesh;
    var background = GameObject.FindObjectOfType(typeof(Renderer)) as Renderer;
    Console.WriteLine($"{Engine.scene}: {string.Join(", ", shown)} | score {points?.text} | offset {background?.material.offset.x}");
}

GameObject Sphere()
{
    var esfera = GameObject.Prefab("Esfera");
    esfera.tag = "esfera";
    esfera.AddComponent<esferaBehavior>().speed = -4;
    esfera.AddComponent<Collider2D>();
    return esfera;
}
