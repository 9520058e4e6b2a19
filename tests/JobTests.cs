/*
 * Builds the first scene through Program.LoadFirstScene and drives it with Walk, Engine.Meet and
 * Engine.Play, then checks velocities, tags, health and the active scene. xUnit makes a new
 * instance per test, so the constructor rebuilds the objects every time. Engine.time, the
 * coroutine list and the buttons live in static fields that the constructor leaves as they are;
 * only the axes are cleared.
 */
using Colliders;
using UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Program;

// Each test plays the first scene as the example builds it.
public class JobTests
{
    private GameObject player, enemy;
    private ColliderCheck check;

    public JobTests()
    {
        // Walk leaves its last axis set, and a value left over from an earlier test would keep the
        // player moving.
        Input.axes.Clear();
        LoadFirstScene();
        player = GameObject.Find("Karakter");
        enemy = GameObject.Find("Enemy");
        check = GameObject.Find("Collider").GetComponent<ColliderCheck>();
    }

    [Fact]
    public void WalksAndTurnsOnlyKarakter()
    {
        Walk(-1);
        // -8 is axis -1 times the default speed 8; the scale and bulletForce are expected to turn
        // negative too.
        Assert.Equal((-8f, -3f, -5f), (VelocityX(player), player.transform.localScale.x, player.GetComponent<Shooting.Shooting>().bulletForce));
        Assert.Equal(5, enemy.GetComponent<Shooting.Shooting>().bulletForce);
        // The frame loop skips disabled behaviours, so the velocity is expected to stay at -8 and
        // the scale at 3.
        player.GetComponent<KarakterMovement>().enabled = false;
        Walk(1);
        Assert.Equal((-8f, 3f), (VelocityX(player), player.transform.localScale.x));
    }

    [Theory]
    [InlineData(0f)]
    [InlineData(-2f)]
    public void FiresWhereThePlayerFaces(float x)
    {
        player.transform.position = new Vector3(x, 0, 0);
        Walk(0, "Fire1");
        Walk(-1);
        Walk(0, "Fire1");
        var shots = Tagged("PlayerBullet");
        // Expects the first shot to start at the player's x, and the shots fired before and after
        // turning left to move at +5 and -5.
        Assert.Equal((x, 5f, -5f), (shots[0].transform.position.x, VelocityX(shots[0]), VelocityX(shots[1])));
    }

    [Fact]
    public void EnemyFiresWhileThePlayerIsInRange()
    {
        Engine.Meet(player, enemy);
        Assert.Equal(25, VelocityX(Tagged("EnemyBullet")[0]));
        // 1.5 s is 96 frames; after the exit, 3 s more are expected to add no shot, leaving two
        // EnemyBullets in all.
        Engine.Play(1.5f);
        Engine.Meet(player, enemy, "OnTriggerExit2D");
        Engine.Play(3f);
        Assert.Equal(2, Tagged("EnemyBullet").Length);
        // At -9 the player is left of the Enemy at -6, so the third shot is expected to fly at
        // -25.
        player.transform.position = new Vector3(-9, 0, 0);
        Engine.Meet(player, enemy);
        Assert.Equal(-25, VelocityX(Tagged("EnemyBullet")[2]));
    }

    [Fact]
    public void BulletsHurtOnlyByTag()
    {
        Engine.Meet(player, enemy);
        Walk(0, "Fire1");
        // Each bullet first meets its own side, then the other; expects one hit on each and both
        // bullets removed.
        Engine.Meet(Tagged("EnemyBullet")[0], enemy);
        Engine.Meet(Tagged("PlayerBullet")[0], player);
        Engine.Meet(Tagged("EnemyBullet")[0], player);
        Engine.Meet(Tagged("PlayerBullet")[0], enemy);
        Assert.Equal((50f, 50f), (HealthOf(player).HealthPoints, HealthOf(enemy).HealthPoints));
        Assert.Empty(Tagged("EnemyBullet"));
        Assert.Empty(Tagged("PlayerBullet"));
    }

    [Fact]
    public void EnemyIsDestroyedAndPlayerReloadsAtZero()
    {
        HealthOf(enemy).TakeDamage(50);
        Assert.NotNull(GameObject.Find("Enemy"));
        HealthOf(enemy).TakeDamage(25);
        // 50 and then 25 damage are expected to remove the Enemy only after the second hit.
        Assert.Null(GameObject.Find("Enemy"));
        HealthOf(player).TakeDamage(75);
        // Collider missing shows a scene load, since loading clears every object and nothing
        // rebuilds them here.
        Assert.Null(GameObject.Find("Collider"));
        Assert.Equal("SampleScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ChoiceZoneLocksThePlayerUntilTheButtons()
    {
        Engine.Meet(enemy, check.gameObject);
        Assert.False(check.FirstChoiceCanvas.activeSelf);
        Engine.Meet(player, check.gameObject);
        Walk(1, "Fire1");
        Assert.Equal((true, 0f), (check.FirstChoiceCanvas.activeSelf, VelocityX(player)));
        Assert.Empty(Tagged("PlayerBullet"));
        var choices = check.FirstChoiceCanvas.GetComponent<MultipleChoices>();
        choices.AddChoicePoint();
        check.AAAAA();
        check.UnlockCharacter();
        Walk(1);
        Assert.Equal((1f, false, 8f), (choices.choicePoint, check.FirstChoiceCanvas.activeSelf, VelocityX(player)));
        // Index 3 is FinalScene's place in the build list, so the expected 0 cannot be the active
        // scene left unchanged.
        SceneManager.LoadScene(3);
        choices.ChangeScene("FinalScene");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void DoorFadesThenLoadsTheNextScene()
    {
        Engine.Meet(player, GameObject.Find("Door Collider"));
        Assert.True(check.FadeAway.GetComponent<Animator>().bools["Fade"]);
        // 0.9 s plays 58 frames (0.90625 s), since 57/64 is still under 0.9; the 7 frames of 0.1 s
        // then bring the total to 65 frames, 1.015625 s.
        Engine.Play(0.9f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Engine.Play(0.1f);
        Assert.Equal("VRSecond", SceneManager.GetActiveScene().name);
    }
}
