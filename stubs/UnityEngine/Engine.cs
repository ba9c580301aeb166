// Plain stand-in for the Unity engine: the host's side, which loads scenes and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// The host names a builder for each scene.
        /// </summary>
        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static List<GameObject> Objects = new List<GameObject>();
        public static string SceneName;
        internal static string PendingScene;
        internal static List<Object> Destroyed = new List<Object>();
        private static Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Keeps the object and its children out of the scene, as a prefab.
        /// </summary>
        public static GameObject Prefab(GameObject prefab)
        {
            Objects.Remove(prefab);
            foreach (var child in prefab.transform.children)
                Prefab(child.gameObject);
            return prefab;
        }

        /// <summary>
        /// Destroys every scene object, then runs the scene's builder. An unknown name logs an error.
        /// </summary>
        public static void Load(string sceneName)
        {
            if (!Scenes.TryGetValue(sceneName, out var build))
            {
                Debug.Log("Scene '" + sceneName + "' couldn't be loaded because it is not in the build");
                return;
            }
            SceneName = null;
            while (Objects.Count > 0)
                Objects.ToList().ForEach(Remove);
            Destroyed.Clear();
            Physics2D.contacts.Clear();
            SceneName = sceneName;
            build();
        }

        /// <summary>
        /// One frame: Start, input, FixedUpdate, physics, Update, animators, destroys and a pending load.
        /// </summary>
        public static void Frame(Action input = null)
        {
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            input?.Invoke();
            foreach (var b in Behaviours().Where(b => b.started))
                Call(b, "FixedUpdate");
            Physics2D.Step();
            foreach (var b in Behaviours().Where(b => b.started))
                Call(b, "Update");
            foreach (var a in Active<Animator>().Where(a => a.enabled))
                a.Step();
            while (Destroyed.Count > 0)
            {
                var list = Destroyed.ToList();
                Destroyed.Clear();
                foreach (var o in list)
                {
                    if (o is GameObject go)
                        Remove(go);
                    else if (o is Component c)
                        c.gameObject.components.Remove(c);
                }
            }
            if (PendingScene != null)
            {
                string next = PendingScene;
                PendingScene = null;
                Load(next);
            }
            Time.time += Time.deltaTime;
        }

        internal static List<T> Active<T>()
        {
            return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
        }

        private static IEnumerable<MonoBehaviour> Behaviours()
        {
            return Active<MonoBehaviour>().Where(b => b.enabled);
        }

        private static void Remove(GameObject go)
        {
            if (go.destroyed)
                return;
            go.destroyed = true;
            foreach (var child in go.transform.children.ToList())
                Remove(child.gameObject);
            Objects.Remove(go);
            Send(go, "OnDestroy");
            go.transform.parent = null;
        }

        /// <summary>
        /// Calls the method on every enabled MonoBehaviour of the object that has it, private too.
        /// </summary>
        internal static void Send(GameObject go, string method, object argument = null)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
                Call(b, method, argument);
        }

        /// <summary>
        /// As the engine does, an exception in a script is logged and the frame goes on.
        /// </summary>
        private static void Call(MonoBehaviour behaviour, string method, object argument = null)
        {
            var key = (behaviour.GetType(), method);
            if (!_methods.TryGetValue(key, out var m))
                _methods[key] = m = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(behaviour, m.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }
}
