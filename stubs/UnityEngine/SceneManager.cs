// Stand-in for the Unity engine's scene loading.
namespace UnityEngine.SceneManagement
{
    // There are no scene files: the scene asked for is kept and shown, and ends the running one.
    public static class SceneManager
    {
        public static string requestedScene { get; internal set; }

        public static void LoadScene(string sceneName)
        {
            requestedScene = sceneName;
            PlayerLoop.Show("scene " + sceneName);
        }
    }
}
