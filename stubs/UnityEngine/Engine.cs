// Stand-in for the Unity engine (not Unity itself): the frame loop, coroutines, time and scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// What the engine does between frames; the host calls Step to run one frame.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static string pendingScene;
        internal static int frame;
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// The scene's root objects, for the host to list.
        /// </summary>
        public static IReadOnlyList<GameObject> Roots
        {
            get { return roots; }
        }

        internal static void AddToScene(GameObject go)
        {
            go.inScene = true;
            if (go.transform.parent == null && !roots.Contains(go))
            {
                roots.Add(go);
            }
            foreach (Transform child in go.transform.children)
            {
                AddToScene(child.gameObject);
            }
        }

        /// <summary>
        /// Takes an object out of the scene so that it serves as a prefab: not found, not updated.
        /// </summary>
        public static GameObject MakePrefab(GameObject go)
        {
            roots.Remove(go);
            MarkOutOfScene(go);
            return go;
        }

        private static void MarkOutOfScene(GameObject go)
        {
            go.inScene = false;
            foreach (Transform child in go.transform.children)
            {
                MarkOutOfScene(child.gameObject);
            }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[(type, name)] = found;
            }
            return found;
        }

        private static bool Runs(MonoBehaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.inScene && behaviour.gameObject.activeInHierarchy;
        }

        private static void Call(MonoBehaviour behaviour, string name)
        {
            MethodInfo method = FindMethod(behaviour.GetType(), name);
            if (method != null)
            {
                object result = method.Invoke(behaviour, null);
                if (result is IEnumerator routine)
                {
                    behaviour.StartCoroutine(routine);
                }
            }
        }

        /// <summary>
        /// One frame: Start, FixedUpdate, Update, coroutines, then destroys and a pending scene load.
        /// </summary>
        public static void Step(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;

            bool startedAny = true;
            while (startedAny)
            {
                startedAny = false;
                foreach (MonoBehaviour behaviour in behaviours.ToArray())
                {
                    if (!behaviour.started && Runs(behaviour))
                    {
                        behaviour.started = true;
                        startedAny = true;
                        Call(behaviour, "Start");
                    }
                }
            }
            // FixedUpdate runs exactly once per Step, before Update, whatever the step length.
            // Unity runs it on a fixed timestep, zero or more times per frame.
            foreach (string message in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour behaviour in behaviours.ToArray())
                {
                    if (behaviour.started && Runs(behaviour))
                    {
                        Call(behaviour, message);
                    }
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                coroutine.Step();
            }
            coroutines.RemoveAll(c => c.done);

            foreach (Object obj in pendingDestroy.ToArray())
            {
                DestroyNow(obj);
            }
            pendingDestroy.Clear();
            behaviours.RemoveAll(b => b.destroyed);

            // A scene has no contents in this stub. Loading one only destroys the roots not kept
            // on load and renames the active scene, and it accepts any name. Unity instead builds
            // the new scene's objects and refuses scenes missing from the build.
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                foreach (GameObject root in roots.ToArray())
                {
                    if (!root.keptOnLoad)
                    {
                        DestroyNow(root);
                    }
                }
                behaviours.RemoveAll(b => b.destroyed);
                SceneManager.activeScene = new Scene(scene);
                SceneManager.RaiseSceneLoaded();
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                if (go.transform.parent != null)
                {
                    go.transform.parent.children.Remove(go.transform);
                }
                roots.Remove(go);
                DestroyTree(go);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
        }

        private static void DestroyTree(GameObject go)
        {
            go.destroyed = true;
            foreach (Component component in go.components)
            {
                component.destroyed = true;
            }
            foreach (Transform child in go.transform.children)
            {
                DestroyTree(child.gameObject);
            }
        }

        /// <summary>
        /// Ends everything, kept objects too, as a fresh start of the program would.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray())
            {
                DestroyNow(root);
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.destroyed = true;
            }
            behaviours.Clear();
            coroutines.Clear();
            pendingDestroy.Clear();
            pendingScene = null;
            Time.time = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.touches.Clear();
            EventSystems.EventSystem.current = new EventSystems.EventSystem();
            SceneManager.activeScene = new Scene(string.Empty);
            PlayerPrefs.Reload();
        }
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private object waitingFor;
        private int lastFrame = -1;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        /// <summary>
        /// Runs the routine to its next yield unless what it waits for is still pending.
        /// </summary>
        internal void Step()
        {
            if (done || lastFrame == Engine.frame)
            {
                return;
            }
            if (owner.destroyed || !owner.gameObject.activeInHierarchy)
            {
                done = true;
                return;
            }
            if (waitingFor is WaitForSeconds wait && Time.time < wait.until)
            {
                return;
            }
            if (waitingFor is WWW www && !www.isDone)
            {
                return;
            }
            if (waitingFor is Coroutine other && !other.done)
            {
                return;
            }
            waitingFor = null;
            lastFrame = Engine.frame;
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                if (current is WaitForSeconds wait2)
                {
                    wait2.until = Time.time + wait2.seconds;
                }
                waitingFor = current;
                return;
            }
            done = true;
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        internal float until;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Plain settable fields here, while in Unity deltaTime and time are read-only.
        /// </summary>
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        /// <summary>
        /// A public field here, where Unity's Scene exposes name as a read-only property.
        /// </summary>
        public string name;

        public Scene(string name)
        {
            this.name = name;
        }
    }

    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static class SceneManager
    {
        internal static Scene activeScene = new Scene(string.Empty);

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>
        /// The scene changes at the end of the current frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return activeScene;
        }

        internal static void RaiseSceneLoaded()
        {
            // Always reports Single mode, since this LoadScene takes no mode argument, unlike
            // Unity's overload that does.
            sceneLoaded?.Invoke(activeScene, LoadSceneMode.Single);
        }
    }
}
