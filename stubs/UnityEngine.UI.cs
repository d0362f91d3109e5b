// A stand-in for the engine's UI, events and scene loading, written from what src/ calls; not the
// engine's own code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public float fillAmount = 1;
    }

    public class Button : Component
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke() => listeners.ToList().ForEach(call => call());

        // A copy whose listeners bound to a copied object are bound to its copy instead.
        internal UnityEvent Copy(Dictionary<object, object> copies)
        {
            var copy = new UnityEvent();
            foreach (UnityAction call in listeners)
                copy.listeners.Add(call.Target != null && copies.TryGetValue(call.Target, out object target)
                    ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, call.Method)
                    : call);
            return copy;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build settings: each scene's name, with what builds its objects, as the host registers it.
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string loadedScene { get; private set; }

        public static void LoadScene(string sceneName)
        {
            if (!Scenes.TryGetValue(sceneName, out Action build))
            {
                Debug.Log($"Error: scene '{sceneName}' is not in the build settings");
                return;
            }
            foreach (GameObject gameObject in Engine.Objects.Where(o => !o.kept && o.transform.parent == null).ToList())
                Object.Destroy(gameObject);
            loadedScene = sceneName;
            build();
            Engine.Wake();
        }
    }
}
