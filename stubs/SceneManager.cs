// A plain stand-in of the Unity engine's scene manager: the host sets the build list; a load makes a
// scene of it active and unloads the old scene's objects.
using System;
using System.IO;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static string[] buildScenes = { };
        private static int active;

        public static Scene GetActiveScene() => new Scene { name = Path.GetFileName(buildScenes[active]), buildIndex = active };

        public static void LoadScene(string sceneName)
        {
            LoadScene(Array.FindIndex(buildScenes, path => path == sceneName || Path.GetFileName(path) == sceneName));
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            active = sceneBuildIndex;
            GameObject.scene.Clear();
        }
    }
}
