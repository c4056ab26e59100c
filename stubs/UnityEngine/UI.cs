// Stand-in for the Unity engine's UI (UnityEngine.UI) and the standard assets' CrossPlatformInputManager:
// not the engine, only the members the game's scripts call, and what the example needs to play the host.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public struct ColorBlock
    {
        public Color disabledColor;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ColorBlock colors;
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        // A press does nothing unless the button is shown and interactable.
        public void Press()
        {
            if (gameObject.activeInHierarchy && interactable) onClick.Invoke();
        }

        public class ButtonClickedEvent
        {
            Action appels;
            public void AddListener(Action call) => appels += call;
            public void Invoke() => appels?.Invoke();
        }
    }

    public class Scrollbar : Behaviour
    {
        public float size = 1;
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    // Axes and buttons hold the value the host sets until it changes it.
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> boutons = new HashSet<string>();

        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;
        public static bool GetButton(string name) => boutons.Contains(name);
        public static void SetAxis(string name, float value) => axes[name] = value;
        public static void SetButtonDown(string name) => boutons.Add(name);
        public static void SetButtonUp(string name) => boutons.Remove(name);

        internal static void Reset()
        {
            axes.Clear();
            boutons.Clear();
        }
    }
}
