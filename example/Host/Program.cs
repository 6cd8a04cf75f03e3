// The start: plays the engine's part for the game's two scenes. It builds the Loading scene, runs
// frames until the loading screen activates GameEnvironment, builds that scene and runs some frames more.
using UnityEngine;
using UnityEngine.SceneManagement;
using Velvomex.Ohsheep.Game;
using Velvomex.Ohsheep.Loading;

public static class Program
{
    public static void Main()
    {
        Start();
        for (int frame = 0; frame < 10; frame++)
        {
            Engine.RunFrame();
        }
    }

    /// <summary>
    /// Builds the Loading scene and runs frames, showing its bar, until GameEnvironment is built.
    /// </summary>
    public static void Start()
    {
        SceneManager.sceneLoaded += BuildScene;
        LoadingViewController loading = new GameObject("Loading").AddComponent<LoadingViewController>();
        for (int frame = 0; frame < 1000 && GameController.SharedInstance == null; frame++)
        {
            Engine.RunFrame();
            Debug.Log("Loading bar: " + loading.slider.value.ToString("0.00"));
        }
    }

    static void BuildScene(string sceneName)
    {
        Debug.Log("Scene loaded: " + sceneName);
        if (sceneName == "GameEnvironment")
        {
            new GameObject("GameController").AddComponent<GameController>();
        }
    }
}
