// A stand-in for the engine: the host's side of its loop, which the engine keeps to itself and
// play/ drives. Not the engine's own code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        // The live objects: those of the loaded scene and those that DontDestroyOnLoad kept.
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static double Now;

        // One frame of the given frame time: Start before a behaviour's first Update, Update on
        // every live behaviour, then the coroutines whose wait is over.
        public static void Step(float frameTime)
        {
            Time.deltaTime = frameTime;
            Now += frameTime;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b))
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
                if (behaviour) behaviour.Send("Update");
            }
            foreach (Coroutine coroutine in Coroutines.ToList())
                if (!coroutine.owner || (Now >= coroutine.resumeAt && !coroutine.Advance()))
                    Coroutines.Remove(coroutine);
        }

        // Takes an object and all below it out of the scene, as a prefab is kept apart from it.
        public static GameObject Prefab(GameObject original)
        {
            foreach (GameObject part in original.Tree()) Objects.Remove(part);
            return original;
        }

        // Calls Awake once on each behaviour that has come into the scene.
        internal static void Wake()
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b && !b.awake))
            {
                behaviour.awake = true;
                behaviour.Send("Awake");
            }
        }

        static List<MonoBehaviour> Behaviours() => Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
    }
}
