// Plain stand-in for the Unity engine: the frame loop, the scene list and scene loading, for the host
// that builds the scenes and delivers input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// The scenes that SceneManager.LoadScene can load, each built by the host.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>
        /// The live scene's objects, active or not, in creation order.
        /// </summary>
        public static readonly List<GameObject> objects = new List<GameObject>();

        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static string pendingScene;

        /// <summary>
        /// Keeps a built object and its children out of the live scene, as Unity keeps a prefab.
        /// </summary>
        public static GameObject Asset(GameObject prefab)
        {
            objects.Remove(prefab);
            prefab.transform.children.ForEach(child => Asset(child.gameObject));
            return prefab;
        }

        /// <summary>
        /// Removes every object of the live scene and builds the scene of that name.
        /// </summary>
        public static void Load(string scene)
        {
            objects.ToList().ForEach(Remove);
            Console.WriteLine("Load scene: " + scene);
            scenes[scene]();
        }

        /// <summary>
        /// One frame: Start of each behaviour not started yet, including those created meanwhile, then
        /// Update of each, then pending destroys, then a pending scene load.
        /// </summary>
        public static void Frame()
        {
            for (int i = 0; i < objects.Count; i++)
            {
                foreach (MonoBehaviour behaviour in Behaviours(objects[i]).Where(b => !b.started))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in objects.ToList().SelectMany(Behaviours).Where(b => b.started).ToList())
            {
                if (behaviour.gameObject.activeInHierarchy)
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (GameObject obj in destroyed)
            {
                Remove(obj);
                obj.transform.parent = null;
            }
            destroyed.Clear();
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                Load(scene);
            }
            Time.time += Time.deltaTime;
        }

        static IEnumerable<MonoBehaviour> Behaviours(GameObject obj)
        {
            return obj.activeInHierarchy ? obj.components.OfType<MonoBehaviour>().ToList() : Enumerable.Empty<MonoBehaviour>();
        }

        static void Call(MonoBehaviour behaviour, string message)
        {
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        static void Remove(GameObject obj)
        {
            obj.destroyed = true;
            obj.components.ForEach(c => c.destroyed = true);
            objects.Remove(obj);
            obj.transform.children.ForEach(child => Remove(child.gameObject));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Loads the scene at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }
    }
}
