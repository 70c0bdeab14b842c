/*
 * Runs the game's scenes through the stub engine with no rendering, and checks behaviour after
 * counted frames. Each test starts with Load, which calls Game.Register, queues the scene and runs
 * one frame so that the scene is built and its Start methods have run, then finds a named active
 * object. Frames then moves the clock on, so every frame count in a test includes the frame that
 * Load spent. Static fields such as CountText.score are set before Load, because a scene load
 * clears only SceneManager.objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class Tests
{
    static GameObject Load(string scene, string name)
    {
        Game.Register();
        SceneManager.LoadScene(scene);
        SceneManager.Frame();
        return GameObject.Find(name);
    }

    static void Frames(int count) { while (count-- > 0) SceneManager.Frame(); }
    /// <summary>
    /// This counts inactive bombs too, because SceneManager.objects keeps deactivated objects,
    /// which GameObject.Find skips.
    /// </summary>
    static int Bombs() => SceneManager.objects.Count(g => g.name == "bomb");

    static GameObject Bomb()
    {
        // Lowering timeOut to 3 after the first frame makes a bomb appear on the next frame,
        // instead of after the long wait that SpawnerWaitsShrinkThenFallToThree measures.
        Load("SampleScene", "spawner").GetComponent<CreateEnemy>().timeOut = 3;
        Frames(1);
        return GameObject.Find("bomb");
    }

    [Fact]
    public void TitleClickStartsTheGame()
    {
        Load("title", "title");
        Game.Click(30, -20);
        Frames(1);
        Assert.NotNull(GameObject.Find("player"));
    }

    [Fact]
    public void MusicPlaysAtTheStart() => Assert.Equal("bgm", Load("title", "title").GetComponent<AudioSource>().clip.name);

    [Fact]
    public void BackgroundScrollsAndJumpsBack()
    {
        var background = Load("SampleScene", "background").transform;
        // The third argument is the xUnit precision: both values are rounded to three decimals
        // before they are compared.
        Assert.Equal(-0.05f, background.position.y, 3);
        // From -20.42, one frame still leaves x below -20, and the frame after puts it at 0.05, so
        // the jump back comes on the second frame.
        background.position = new Vector3(-20.42f, 0, 0);
        Frames(1);
        Assert.True(background.position.x < -20);
        Frames(1);
        Assert.Equal(0.05f, background.position.x, 3);
    }

    [Fact]
    public void DistanceRisesEverySixtyFirstFrame()
    {
        CountText.score = 7;
        var text = Load("SampleScene", "score").GetComponent<Text>();
        // With Load's frame, this makes 60 frames. The score of 7 set above must now read 0, so
        // the scene resets it, and the 61st frame raises it to 1.
        Frames(59);
        Assert.Equal(0, CountText.getScore());
        Frames(1);
        Assert.Equal("移動距離: 1m", text.text);
    }

    [Fact]
    public void SpawnerWaitsShrinkThenFallToThree()
    {
        var spawner = Load("SampleScene", "spawner").GetComponent<CreateEnemy>();
        // The player is found before it is deactivated, because Find skips inactive objects. Once
        // hidden, it is left out of the stub's Active lists, so no bomb can touch it.
        GameObject.Find("player").SetActive(false);
        // Load's frame plus 997 makes 998 frames with no bomb; the 999th frame spawns the first
        // one, with x in 0–5 and y in 5–10.
        Frames(997);
        Assert.Equal(0, Bombs());
        Frames(1);
        var bomb = GameObject.Find("bomb").transform.position;
        Assert.True(bomb.x is >= 0 and <= 5 && bomb.y is >= 5 and <= 10);
        Frames(949);
        Assert.Equal(1, Bombs());
        Frames(1);
        // Changing timeOut mid-run affects later spawns: 93 frames on, four bombs exist, inactive
        // ones included.
        spawner.timeOut = 90;
        Frames(93);
        Assert.Equal(4, Bombs());
    }

    [Fact]
    public void ClickedBombExplodesThenHides()
    {
        var bomb = Bomb();
        var sprite = () => bomb.GetComponent<SpriteRenderer>().sprite.name;
        // A click far from the bomb misses, because the stub raycast hits only colliders whose
        // radius covers the point.
        Game.Click(-20, 0);
        Assert.Equal("bomb", sprite());
        Game.Click(bomb.transform.position.x, bomb.transform.position.y);
        Assert.Equal("explode01", sprite());
        Assert.Equal("se1", bomb.GetComponent<AudioSource>().clip.name);
        // A disabled collider drops out of the stub's raycast and contact checks, so the bomb can
        // neither be clicked again nor collide.
        Assert.False(bomb.GetComponent<CircleCollider2D>().enabled);
        Frames(19);
        Assert.Equal("explode02", sprite());
        Frames(20);
        Assert.False(bomb.activeSelf);
    }

    [Fact]
    public void BombReachingThePlayerEndsTheGame()
    {
        // Moved to (0, 2), the bomb falls under the stub's gravity, and within 40 frames the
        // contact must bring up the gameover object.
        Bomb().transform.position = new Vector3(0, 2, 0);
        Frames(40);
        Assert.NotNull(GameObject.Find("gameover"));
    }

    [Fact]
    public void EnemyChasesThePlayerFacingItsWay()
    {
        var chaser = Load("SampleScene", "enemy");
        Frames(50);
        // A precision of 1 rounds both values to one decimal, so after 50 frames x must lie close
        // to -7.
        Assert.Equal(-7, chaser.transform.position.x, 1);
        Assert.False(chaser.GetComponent<SpriteRenderer>().flipX);
        // Moved up and to the right, the chaser must head down and to the left and flip its
        // sprite.
        chaser.transform.position = new Vector3(5, 3, 0);
        Frames(5);
        Assert.True(chaser.transform.position.x < 5 && chaser.transform.position.y < 3);
        Assert.True(chaser.GetComponent<SpriteRenderer>().flipX);
    }

    [Fact]
    public void WalkerTurnsRoundOnEachCollision()
    {
        // After 260 frames the walker must be past 1.1 and unflipped; placed at -2, it must end
        // left of -1 with its sprite flipped.
        var walker = Load("SampleScene", "walker");
        Frames(260);
        Assert.True(walker.transform.position.x > 1.1 && !walker.GetComponent<SpriteRenderer>().flipX);
        walker.transform.position = new Vector3(-2, 0, 0);
        Frames(60);
        Assert.True(walker.transform.position.x < -1 && walker.GetComponent<SpriteRenderer>().flipX);
    }

    [Fact]
    public void EnemyReachingThePlayerEndsTheGame()
    {
        Load("SampleScene", "player");
        Frames(300);
        // Find returns only active objects, so a non-null player means the game is still running.
        Assert.NotNull(GameObject.Find("player"));
        Frames(100);
        Assert.NotNull(GameObject.Find("gameover"));
    }

    [Fact]
    public void ClickedEnemyIsDisarmed()
    {
        var chaser = Load("SampleScene", "enemy");
        Game.Click(-8, 0);
        Assert.Equal("se1", chaser.GetComponent<AudioSource>().clip.name);
        Assert.False(chaser.GetComponent<CircleCollider2D>().enabled);
        // This is the same 400-frame span after which EnemyReachingThePlayerEndsTheGame sees
        // gameover. With its collider off, the chaser makes no contact, so the player remains.
        Frames(400);
        Assert.NotNull(GameObject.Find("player"));
    }

    [Fact]
    public void GameOverShowsTheDistance()
    {
        CountText.score = 7;
        // The score set beforehand carries into the gameover scene and appears as the distance in
        // metres.
        Assert.Equal("移動距離: 7m", Load("gameover", "gameover").GetComponent<Text>().text);
    }
}
