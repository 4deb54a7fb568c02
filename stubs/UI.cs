// Stand-in for Unity's UI, SceneManagement and Standard Assets' FirstPersonController
// (Unity can't run here), in their plainest form. What a player would see is printed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
        string shown;

        // Shows the new text once a frame.
        void LateUpdate()
        {
            if (text != shown)
                Engine.Print(gameObject.name + ": " + text);
            shown = text;
        }
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent
        {
            Action listeners;

            public void AddListener(Action call)
            {
                listeners += call;
            }

            public void Invoke()
            {
                listeners?.Invoke();
            }
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        // Clicked by the frame's "click NAME".
        void Update()
        {
            if (Input.pressed.Contains("click " + gameObject.name))
                onClick.Invoke();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pending;

        // The host registers how each scene is built.
        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        // The scene is swapped at the start of the next frame.
        public static void LoadScene(string sceneName)
        {
            // An unknown name throws at the next frame's lookup here, while Unity logs an error
            // instead.
            pending = sceneName;
        }
    }
}

namespace UnityStandardAssets.Characters.FirstPerson
{
    // Standard Assets' first-person controller: only its enabled flag is used.
    public class FirstPersonController : MonoBehaviour
    {
    }
}
