/*
 * Builds a small rhythm-game scene and drives it from the console. Load clears the engine, then
 * adds a GameManager, a white Activator bound to the four arrow keys, and one note per tag. Main
 * runs one 0.1 s frame per input line and prints the time, the stored "Točke" int and the
 * Activator colour after each frame. It returns once a scene load has been recorded.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// The start: plays the Unity editor's part.
public static class Program
{
    public static void Load(params string[] tags)
    {
        Engine.Clear();
        new GameObject("GameManager").AddComponent<GameManager>();
        GameObject target = new GameObject("Activator");
        target.AddComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
        target.AddComponent<Collider2D>();
        target.AddComponent<Activator>().keys = new[] { KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.RightArrow, KeyCode.LeftArrow };
        for (int i = 0; i < tags.Length; i++)
        {
            // Notes are spaced two units apart starting at 3: the first tag sits at x 3, the
            // second at 5, the third at 7, while the Activator stays at x 0.
            GameObject note = new GameObject(tags[i]) { tag = tags[i], x = 3 + 2 * i };
            note.AddComponent<Rigidbody2D>();
            note.AddComponent<Collider2D>();
            note.AddComponent<Note>().speed = 5;
        }
    }

    static void Main(string[] args)
    {
        Load(args);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // An empty line is a frame with no keys held; a word that is not a KeyCode name makes
            // Enum.Parse throw.
            Engine.Frame(0.1f, Array.ConvertAll(line.Split(' ', StringSplitOptions.RemoveEmptyEntries), Enum.Parse<KeyCode>));
            Console.WriteLine($"{Engine.time:0.0} {PlayerPrefs.GetInt("Točke")} {GameObject.Find("Activator").GetComponent<SpriteRenderer>().color}");
            if (SceneManager.loaded != null)
            {
                Console.WriteLine(SceneManager.loaded);
                return;
            }
        }
    }
}
