// Stand-in for the Unity engine's scene loading: LoadSceneAsync climbs to 0.9 over frames, holds
// there while activation is not allowed, then replaces the current scene's objects and raises
// sceneLoaded, on which the host builds the new scene.
using System;

namespace UnityEngine
{
    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static event Action<string> sceneLoaded;

        private static AsyncOperation loadingOperation;
        private static string loadingSceneName;

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            loadingOperation = new AsyncOperation();
            loadingOperation.allowSceneActivation = true;
            loadingSceneName = sceneName;
            return loadingOperation;
        }

        internal static void Step()
        {
            if (loadingOperation == null)
            {
                return;
            }
            if (loadingOperation.progress < 0.9f)
            {
                loadingOperation.progress = Math.Min(0.9f, loadingOperation.progress + 0.1f);
                return;
            }
            if (!loadingOperation.allowSceneActivation)
            {
                return;
            }
            foreach (GameObject gameObject in Engine.gameObjects.ToArray())
            {
                Object.Destroy(gameObject);
            }
            loadingOperation.progress = 1f;
            loadingOperation.isDone = true;
            loadingOperation = null;
            if (sceneLoaded != null)
            {
                sceneLoaded(loadingSceneName);
            }
        }
    }
}
