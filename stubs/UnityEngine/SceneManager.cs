// A plain stand-in for Unity's SceneManager: it keeps the name of the scene asked for.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static string loaded;

    public static void LoadScene(string sceneName) => loaded = sceneName;
}
