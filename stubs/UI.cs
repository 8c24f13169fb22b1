// A plain stand-in for Unity's scenes, UI and TextMeshPro.
using System;

namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name);

    public static class SceneManager
    {
        public static Action builder;
        static Scene active;
        public static Scene GetActiveScene() => active;

        public static void LoadScene(string name)
        {
            Engine.scene.Clear();
            active = new(name);
            builder();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public ClickEvent onClick = new();
        /// <summary>
        /// Throws with no listeners, unlike Unity's onClick.Invoke.
        /// </summary>
        void OnMouseDown() => onClick.listeners();
    }

    public class ClickEvent
    {
        internal Action listeners;
        public void AddListener(Action listener) => listeners += listener;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
