// Plain stand-in for the Unity engine's scene loading, written from this game's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Action> buildSettings = new();

        public static void LoadScene(string sceneName)
        {
            if (buildSettings.ContainsKey(sceneName))
            {
                Engine.load = sceneName;
            }
            else
            {
                Console.Error.WriteLine("Scene '" + sceneName + "' couldn't be loaded: it is not in the build settings.");
            }
        }
    }
}
