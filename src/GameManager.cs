using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    private int streak;

    public void AddStreak()
    {
        streak++;
    }

    public void ResetStreak()
    {
        streak = 0;
    }

    public int GetScore()
    {
        // 100 a hit, times one more for every 8 notes hit in a row, up to 4.
        return 100 * System.Math.Min(streak / 8 + 1, 4);
    }

    public void Win()
    {
        SceneManager.LoadScene("Win");
    }
}
