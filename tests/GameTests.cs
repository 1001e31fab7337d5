/*
 * Each test builds a scene through Program.Load or by hand, steps the engine in 0.1 s frames with
 * chosen keys held, and then checks objects, the "Točke" score, the Activator colour or the loaded
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    private static void Play(int frames, params KeyCode[] keys)
    {
        for (int i = 0; i < frames; i++) Engine.Frame(0.1f, keys);
    }

    [Fact]
    public void HitNoteIsDestroyedAndScores()
    {
        Program.Load("LeftNote", "UpNote");
        GameObject.Find("UpNote").x--;
        // PlayerPrefs is static and Engine.Clear leaves it alone, so the score is read first
        // instead of being assumed to be zero.
        int before = PlayerPrefs.GetInt("Točke");
        Play(8);
        Play(1, KeyCode.UpArrow);
        Assert.Null(GameObject.Find("UpNote"));
        Assert.Equal(before + 100, PlayerPrefs.GetInt("Točke"));
    }

    [Fact]
    public void PressWithNoNoteFlashesAndBreaksStreak()
    {
        Program.Load();
        GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        SpriteRenderer sr = GameObject.Find("Activator").GetComponent<SpriteRenderer>();
        // Eight hits in a row give a score of 200 (8/8+1 = 2), so the later expected 100 shows
        // that the missed press reset the streak.
        for (int i = 0; i < 8; i++) gm.AddStreak();
        Play(1, KeyCode.DownArrow);
        Assert.Equal(new Color(0f, 0f, 0f), sr.color);
        Assert.Equal(100, gm.GetScore());
        Engine.Frame(0.05f);
        Assert.Equal(new Color(1f, 1f, 1f), sr.color);
    }

    [Fact]
    public void WinNoteReachingTargetLoadsWin()
    {
        Program.Load("WinNote");
        Play(5);
        Assert.Equal("Win", SceneManager.loaded);
    }

    [Fact]
    public void MultiplierRisesEveryEightInARowUpToFour()
    {
        GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
        for (int i = 1; i <= 32; i++)
        {
            gm.AddStreak();
            // For example, i = 8 gives 8/8+1 = 2, so 200, and i = 32 gives 5, which is capped to
            // 4, so 400.
            Assert.Equal(i < 8 ? 100 : i < 16 ? 200 : i < 24 ? 300 : 400, gm.GetScore());
        }
        gm.ResetStreak();
        Assert.Equal(100, gm.GetScore());
    }
}
