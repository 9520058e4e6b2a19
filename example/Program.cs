// The start: does the Unity engine's part for the first scene (builds its objects and wires them as
// the scene file would), then plays frames through the game's own scripts and prints what they show.
using System;
using Colliders;
using UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Loads build index 0 before building anything, because the stub's load clears the whole
    /// object list, so the objects made afterwards are the whole scene; calling it again, as each
    /// test does, starts over from fresh objects.
    /// </summary>
    public static void LoadFirstScene()
    {
        SceneManager.buildScenes = new[] { "Scenes/SampleScene", "Scenes/VRSecond", "Scenes/tünel", "Scenes/FinalScene" };
        SceneManager.LoadScene(0);
        // The one Bullet object is handed to both Shooting components below; it is also a live
        // scene object, so its own scripts run every frame.
        var bullet = new GameObject("Bullet");
        bullet.AddComponent<Shooting.Bullet>();
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<Collider2D>();

        var player = new GameObject("Karakter") { tag = "Player" };
        // With x at 3, a turn shows in the tests as the sign of x flipping, 3 to -3, while the
        // size stays.
        player.transform.localScale = new Vector3(3, 3, 1);
        player.AddComponent<Collider2D>();
        // The Rigidbody2D added here is also stored in KarakterMovement.rb, whose FixedUpdate
        // writes its velocity; without this assignment FixedUpdate would read a null rb.
        player.AddComponent<KarakterMovement>().rb = player.AddComponent<Rigidbody2D>();
        var shooting = player.AddComponent<Shooting.Shooting>();
        shooting.bullet = bullet;
        shooting.player = player;
        player.AddComponent<Health.Health>();

        var enemy = new GameObject("Enemy") { tag = "Enemy" };
        // At x -6 the Enemy is left of the player at 0; the tests move the player to -9 to put it
        // on the other side.
        enemy.transform.position = new Vector3(-6, 0, 0);
        enemy.AddComponent<Collider2D>();
        enemy.AddComponent<Shooting.Shooting>().bullet = bullet;
        enemy.AddComponent<Health.Health>();

        var canvas = new GameObject("FirstChoiceCanvas");
        canvas.AddComponent<MultipleChoices>();
        // Inactive from the start, so Find, FindGameObjectsWithTag and the frame loop all skip it;
        // it is reached only through ColliderCheck.FirstChoiceCanvas.
        canvas.SetActive(false);
        var fade = new GameObject("Fade");
        // FadeSoHard gets its Image and Animator from the same Fade object.
        fade.AddComponent<FadeSoHard>().black = fade.AddComponent<Image>();
        fade.GetComponent<FadeSoHard>().anim = fade.AddComponent<Animator>();

        // The two zones are wired alike and differ only in name, which is how Main and the tests
        // find each one.
        foreach (var name in new[] { "Collider", "Door Collider" })
        {
            var zone = new GameObject(name);
            zone.AddComponent<Collider2D>();
            var check = zone.AddComponent<ColliderCheck>();
            check.FirstChoiceCanvas = canvas;
            check.player = player;
            check.FadeAway = fade;
        }
    }

    private static void Main()
    {
        LoadFirstScene();
        var player = GameObject.Find("Karakter");
        var enemy = GameObject.Find("Enemy");
        var check = GameObject.Find("Collider").GetComponent<ColliderCheck>();
        var canvas = check.FirstChoiceCanvas;

        Walk(1);
        Console.WriteLine($"walks right: velocity x {VelocityX(player)}");
        Walk(-1);
        Console.WriteLine($"turns left: scale x {player.transform.localScale.x}, bulletForce {player.GetComponent<Shooting.Shooting>().bulletForce}");
        Walk(0, "Fire1");
        // Index 0 is the oldest match, since clones are appended to the scene list and the search
        // keeps that order.
        var shot = Tagged("PlayerBullet")[0];
        Console.WriteLine($"fires: {shot.tag}, velocity x {VelocityX(shot)}");
        // Meet stands in for physics: OnTriggerEnter2D goes to both objects, each given the
        // other's Collider2D.
        Engine.Meet(shot, enemy);
        Console.WriteLine($"it meets the Enemy: health {HealthOf(enemy).HealthPoints}");

        Engine.Meet(player, enemy);
        shot = Tagged("EnemyBullet")[0];
        Console.WriteLine($"in the Enemy's range: {shot.tag}, velocity x {VelocityX(shot)}");
        // 1.5 s plays exactly 96 frames of 1/64 s.
        Engine.Play(1.5f);
        Console.WriteLine($"1.5 s later: {Tagged("EnemyBullet").Length} EnemyBullets");
        Engine.Meet(shot, player);
        Console.WriteLine($"one meets the player: health {HealthOf(player).HealthPoints}");
        Engine.Meet(player, enemy, "OnTriggerExit2D");
        Engine.Play(3f);
        Console.WriteLine($"out of range, 3 s later: {Tagged("EnemyBullet").Length} EnemyBullet");

        Engine.Meet(player, check.gameObject);
        Walk(1);
        Console.WriteLine($"walks into Collider: canvas {canvas.activeSelf}, walking {player.GetComponent<KarakterMovement>().enabled}, velocity x {VelocityX(player)}");
        // These three calls stand in for clicks on the canvas buttons; nothing here invokes them
        // through a UI event.
        canvas.GetComponent<MultipleChoices>().AddChoicePoint();
        check.AAAAA();
        check.UnlockCharacter();
        Walk(1);
        Console.WriteLine($"clicks: choicePoint {canvas.GetComponent<MultipleChoices>().choicePoint}, canvas {canvas.activeSelf}, velocity x {VelocityX(player)}");

        Engine.Meet(player, GameObject.Find("Door Collider"));
        // The indexer throws KeyNotFoundException if no script has set Fade on this Animator yet.
        Console.WriteLine($"walks into Door Collider: Fade {check.FadeAway.GetComponent<Animator>().bools["Fade"]}");
        Engine.Play(1f);
        var scene = SceneManager.GetActiveScene();
        Console.WriteLine($"1 s later: {scene.name}, build index {scene.buildIndex}");
    }

    public static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);

    public static float VelocityX(GameObject o) => o.GetComponent<Rigidbody2D>().velocity.x;

    public static Health.Health HealthOf(GameObject o) => o.GetComponent<Health.Health>();

    // A tenth of a second of input: the axis, and a button down in its first frame.
    public static void Walk(float horizontal, string button = "")
    {
        Input.axes["Horizontal"] = horizontal;
        Input.buttonsDown.Add(button);
        Engine.Play(0.1f);
    }
}
