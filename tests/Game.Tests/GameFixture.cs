using System;
using System.IO;
using PlayFab;
using UnityEngine;
using UnityEngine.SceneManagement;
using Velvomex.Ohsheep.Loading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// The game's state is static, so all tests share one run: a first launch whose login is refused
    /// (nothing builds its GameEnvironment), then the start as the example runs it, which builds the
    /// one GameController.
    /// </summary>
    public class GameFixture : IDisposable
    {
        public string RefusedLaunchScene;
        public string RefusedLaunchOutput;
        public string StartOutput;

        public GameFixture()
        {
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid());
            PlayFabClientAPI.RefuseLogin = true;
            Action<string> onSceneLoaded = sceneName => RefusedLaunchScene = sceneName;
            SceneManager.sceneLoaded += onSceneLoaded;
            RefusedLaunchOutput = Capture(() =>
            {
                new GameObject("Loading").AddComponent<LoadingViewController>();
                for (int frame = 0; frame < 100 && RefusedLaunchScene == null; frame++)
                {
                    Engine.RunFrame();
                }
            });
            SceneManager.sceneLoaded -= onSceneLoaded;
            PlayFabClientAPI.RefuseLogin = false;
            StartOutput = Capture(() =>
            {
                Program.Start();
                RunFrames(2);
            });
        }

        public void Dispose()
        {
            Directory.Delete(Application.persistentDataPath, true);
        }

        public static void RunFrames(int count)
        {
            for (int frame = 0; frame < count; frame++)
            {
                Engine.RunFrame();
            }
        }

        /// <summary>
        /// What the action printed: the log, the analytics events and the sounds played.
        /// </summary>
        public static string Capture(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
