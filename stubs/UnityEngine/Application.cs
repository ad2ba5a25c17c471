// Stand-in for the Unity engine, not Unity itself: levels, input and the small types the scripts
// name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>Scene names in the order they were first loaded: their index is the level index.</summary>
        static readonly List<string> levels = new List<string>();
        internal static string pendingLevel;

        /// <summary>Set by Quit, for the host to read.</summary>
        public static bool quitRequested;

        public static string loadedLevelName { get; private set; }
        public static int loadedLevel => levels.IndexOf(loadedLevelName);

        /// <summary>Takes effect at the end of the frame: the scene is emptied, and the host builds the
        /// scene that loadedLevelName then names.</summary>
        public static void LoadLevel(string name) => pendingLevel = name;
        public static void LoadLevel(int index) => pendingLevel = levels[index];
        public static void Quit() => quitRequested = true;

        internal static void Open(string name)
        {
            loadedLevelName = name;
            if (!levels.Contains(name)) levels.Add(name);
        }
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);

        /// <summary>The host's keys: the value an axis reads until it is set again.</summary>
        public static void SetAxisRaw(string axisName, float value) => axes[axisName] = value;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
