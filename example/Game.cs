// The start, doing the Unity editor's part: lays out the three scenes, then plays frames read from standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Each entry only stores a builder. It runs at the start of the frame after LoadScene, once
    /// the object list has been cleared. Calling this again replaces the entries.
    /// </summary>
    public static void Register()
    {
        SceneManager.scenes["title"] = () =>
        {
            var screen = new GameObject("title");
            screen.AddComponent<title>();
            Music(screen);
        };
        SceneManager.scenes["SampleScene"] = () =>
        {
            new GameObject("background").AddComponent<BackGroud>();
            var score = new GameObject("score");
            score.AddComponent<CountText>().scoreText = score.AddComponent<Text>();
            Body("player", 0, false).AddComponent<move>().targetObjectName = "enemy";
            var chaser = Body("enemy", -8, true);
            chaser.AddComponent<AudioSource>();
            var chase = chaser.AddComponent<enemy>();
            chase.move_speed = 1;
            chase.targetObjectName = "player";
            chaser.AddComponent<mouse>().se1 = new AudioClip { name = "se1" };
            Body("walker", 6, true).AddComponent<moveEnemy>().move_speed = -1;
            var bomb = Body("bomb", 0, true);
            // The bomb is kept out of the scene list, so it is never framed, found or printed. It
            // serves only as the spawner's newPrefab.
            SceneManager.objects.Remove(bomb);
            bomb.AddComponent<AudioSource>();
            var explode = bomb.AddComponent<bombController>();
            explode.defaultImage = bomb.GetComponent<SpriteRenderer>().sprite;
            explode.explodeImage01 = new Sprite { name = "explode01" };
            explode.explodeImage02 = new Sprite { name = "explode02" };
            explode.se1 = new AudioClip { name = "se1" };
            explode.targetObjectName = "player";
            new GameObject("spawner").AddComponent<CreateEnemy>().newPrefab = bomb;
            Music(new GameObject("music"));
        };
        SceneManager.scenes["gameover"] = () =>
        {
            var over = new GameObject("gameover");
            over.AddComponent<GameOverText>().overText = over.AddComponent<Text>();
        };
    }

    static void Music(GameObject owner)
    {
        owner.AddComponent<AudioSource>();
        owner.AddComponent<music>().bgm = new AudioClip { name = "bgm" };
    }

    static GameObject Body(string name, float x, bool rigid)
    {
        var body = new GameObject(name);
        body.transform.position = new Vector3(x, 0, 0);
        body.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        body.AddComponent<CircleCollider2D>();
        if (rigid) body.AddComponent<Rigidbody2D>();
        return body;
    }

    /// <summary>
    /// Frame clears buttonDown at its end, so only this one frame sees the click.
    /// </summary>
    public static void Click(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.buttonDown = true;
        SceneManager.Frame();
    }

    static void Main()
    {
        Register();
        SceneManager.LoadScene("title");
        // A line of two words clicks at x y. Otherwise its first word is a frame count.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 2) Click(float.Parse(words[0]), float.Parse(words[1]));
            else for (int frames = int.Parse(words[0]); frames > 0; frames--) SceneManager.Frame();
            // TrimEnd drops the trailing spaces left when an object has no sprite or no text.
            foreach (var g in SceneManager.objects.Where(g => g.activeSelf))
                Console.WriteLine($"{g.name} ({g.transform.position.x:F2}, {g.transform.position.y:F2}) {g.GetComponent<SpriteRenderer>()?.sprite.name} {g.GetComponent<Text>()?.text}".TrimEnd());
        }
    }
}
