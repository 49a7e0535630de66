// Stand-in for Unity's UI, video, analytics, scene and event-system modules, with only the members
// that the scripts call. What the platform would do is one line on standard output. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
        public Color color = Color.white;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object { }

    public class VideoPlayer : Behaviour
    {
        public VideoClip clip;
        public void Play() { Console.WriteLine("Play " + (clip == null ? "" : clip.name)); }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Console.WriteLine("CustomEvent " + customEventName + " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static string aktywna = string.Empty;

        /// <summary>The scene that the host named in EngineHost.Reset.</summary>
        public static Scene GetActiveScene() { return new Scene { name = aktywna }; }

        /// <summary>The current scene's objects go at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            Console.WriteLine("LoadScene " + sceneName);
            EngineHost.doZniszczenia.AddRange(EngineHost.obiekty);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
    }
}
