// Stand-in for the Unity engine (not Unity itself): the object tree, components and prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// As in Unity, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Engine.pendingDestroy.Add(obj);
            }
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            go.transform.root.gameObject.keptOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The rotation argument is ignored here; Unity applies it to the copy.
            T copy = Instantiate(original, null);
            (copy as GameObject).transform.position = position;
            return copy;
        }

        /// <summary>
        /// An active scene copy of a GameObject with its children and components; the copy keeps
        /// the original's local position under the given parent.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // Only GameObject originals are handled here; Unity also accepts a component, cloning
            // its whole GameObject and returning the matching component.
            GameObject source = original as GameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = CloneTree(source, map);
            foreach (object made in map.Values)
            {
                if (made is Component component && !(made is Transform))
                {
                    RemapFields(component, map);
                }
            }
            // Unity gives the clone the original's active state, so an inactive prefab yields an
            // inactive clone; this stub always activates the copy's root.
            copy.activeSelf = true;
            if (parent != null)
            {
                copy.transform.SetParentLocal(parent);
            }
            Engine.AddToScene(copy);
            copy.name = source.name + "(Clone)";
            return copy as T;
        }

        private static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.activeSelf = source.activeSelf;
            map[source] = copy;
            copy.transform.CopyFrom(source.transform);
            map[source.transform] = copy.transform;
            foreach (Component component in source.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component made = component.CloneFor(copy);
                map[component] = made;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.SetParentLocal(copy.transform);
            }
            return copy;
        }

        /// <summary>
        /// References inside the copied tree point at the copies, as Unity does.
        /// </summary>
        private static void RemapFields(Component component, Dictionary<object, object> map)
        {
            for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every field is remapped, private and non-serialized ones too, but only
                    // direct references; Unity remaps serialized fields, including references held
                    // inside arrays and lists, which this loop leaves pointing at the originals.
                    object value = field.GetValue(component);
                    if (value != null && map.TryGetValue(value, out object mapped))
                    {
                        field.SetValue(component, mapped);
                    }
                }
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool inScene;
        internal bool keptOnLoad;
        public Transform transform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool addToScene)
        {
            this.name = name;
            // Unity gives a new GameObject a plain Transform; here every object gets a
            // RectTransform, so anchoredPosition and sizeDelta work on any object.
            transform = new RectTransform();
            transform.gameObjectField = this;
            components.Add(transform);
            if (addToScene)
            {
                Engine.AddToScene(this);
            }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeSelfField; }
            internal set { activeSelfField = value; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Unity calls OnEnable or OnDisable on the object's behaviours when this changes; this
            // stub only sets the flag.
            activeSelfField = value;
        }

        public T AddComponent<T>() where T : Component
        {
            // Unity runs Awake, and OnEnable when active, as soon as a behaviour is added; this
            // stub runs neither here.
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObjectField = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.behaviours.Add(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>
        /// This object first, then its active children, depth first.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            // Unity returns a component only from an active GameObject, so an inactive caller
            // yields null; this stub checks the caller's own components whatever its state.
            T found = GetComponent<T>();
            if (found != null)
            {
                return found;
            }
            foreach (Transform child in transform.children)
            {
                if (child.gameObject.activeSelf)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            CollectComponents(result, includeInactive);
            return result.ToArray();
        }

        private void CollectComponents<T>(List<T> result, bool includeInactive)
        {
            // The caller's own components are always collected, even when includeInactive is false
            // and the caller is inactive; Unity leaves them out in that case.
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    result.Add(found);
                }
            }
            foreach (Transform child in transform.children)
            {
                if (includeInactive || child.gameObject.activeSelf)
                {
                    child.gameObject.CollectComponents(result, includeInactive);
                }
            }
        }

        /// <summary>
        /// Calls the named method, private ones too, on every component that has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = Engine.FindMethod(component.GetType(), methodName);
                // A message that no component receives is silently ignored here, whereas Unity's
                // default option logs an error.
                if (method != null)
                {
                    object result = method.Invoke(component, null);
                    if (result is IEnumerator routine && component is MonoBehaviour behaviour)
                    {
                        behaviour.StartCoroutine(routine);
                    }
                }
            }
        }

        /// <summary>
        /// The first active scene object with this name.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject root in Engine.roots.ToArray())
            {
                GameObject found = FindActive(root, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static GameObject FindActive(GameObject go, string name)
        {
            if (!go.activeSelf)
            {
                return null;
            }
            // Unity's Find also takes a slash-separated path; here the name is compared whole, so
            // a path never matches.
            if (go.name == name)
            {
                return go;
            }
            foreach (Transform child in go.transform.children)
            {
                GameObject found = FindActive(child.gameObject, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject gameObjectField;

        public GameObject gameObject
        {
            get { return gameObjectField; }
        }

        public Transform transform
        {
            get { return gameObjectField.transform; }
        }

        public new string name
        {
            get { return gameObjectField.name; }
            set { gameObjectField.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObjectField.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObjectField.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return gameObjectField.GetComponentsInChildren<T>(includeInactive);
        }

        /// <summary>
        /// A field by field copy on another object; subclasses copy what they own.
        /// </summary>
        internal virtual Component CloneFor(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObjectField = owner;
            copy.destroyed = false;
            owner.components.Add(copy);
            if (copy is MonoBehaviour behaviour)
            {
                behaviour.started = false;
                Engine.behaviours.Add(behaviour);
            }
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in Engine.coroutines)
            {
                if (coroutine.owner == this)
                {
                    coroutine.done = true;
                }
            }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Transform localParent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return localParent; }
            set
            {
                // Unity keeps the world position when the parent changes.
                Vector3 world = position;
                SetParentLocal(value);
                position = world;
            }
        }

        public Transform root
        {
            get { return localParent == null ? this : localParent.root; }
        }

        internal void SetParentLocal(Transform value)
        {
            if (localParent != null)
            {
                localParent.children.Remove(this);
            }
            else
            {
                Engine.roots.Remove(gameObject);
            }
            localParent = value;
            if (value != null)
            {
                value.children.Add(this);
                gameObject.keptOnLoad = false;
                if (value.gameObject.inScene)
                {
                    Engine.AddToScene(gameObject);
                }
            }
            else if (gameObject.inScene)
            {
                Engine.roots.Add(gameObject);
            }
        }

        internal virtual void CopyFrom(Transform other)
        {
            localPosition = other.localPosition;
            localScale = other.localScale;
        }

        /// <summary>
        /// World position: the parents' positions added (rotation and scale are not applied).
        /// </summary>
        public Vector3 position
        {
            get { return localParent == null ? localPosition : localParent.position + localPosition; }
            set { localPosition = localParent == null ? value : value - localParent.position; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// A direct child by name, inactive ones too.
        /// </summary>
        public Transform Find(string childName)
        {
            foreach (Transform child in children)
            {
                // Unity's Transform.Find also follows slash-separated paths to deeper descendants;
                // this stub only compares the direct child's name.
                if (child.gameObject.name == childName)
                {
                    return child;
                }
            }
            return null;
        }

        public void Translate(float x, float y, float z)
        {
            localPosition = localPosition + new Vector3(x, y, z);
        }
    }

    /// <summary>
    /// UI placement; anchoredPosition is the local position's x and y.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        internal override void CopyFrom(Transform other)
        {
            base.CopyFrom(other);
            sizeDelta = ((RectTransform)other).sizeDelta;
        }
    }
}
