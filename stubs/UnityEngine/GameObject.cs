// Stand-in for the Unity engine's GameObject, Component, Behaviour and MonoBehaviour (no rendering, no editor).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static readonly List<GameObject> sLive = new List<GameObject>();
        internal readonly List<Component> mComponents = new List<Component>();
        internal bool mActiveSelf = true;
        private readonly RectTransform mTransform;

        public GameObject(string name)
        {
            this.name = name;
            mTransform = new RectTransform();
            Attach(mTransform);
            sLive.Add(this);
        }

        public Transform transform => mTransform;

        public bool activeSelf => mActiveSelf;

        public bool activeInHierarchy
        {
            get
            {
                // A destroyed GameObject just reports false here, where Unity throws
                // MissingReferenceException on access.
                if (mDestroyed)
                {
                    return false;
                }
                for (Transform t = mTransform; t != null; t = t.mParent)
                {
                    if (!t.gameObject.mActiveSelf)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        internal void Attach(Component component)
        {
            component.mGameObject = this;
            mComponents.Add(component);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                return mTransform;
            }
            var component = (Component)Activator.CreateInstance(componentType, true);
            Attach(component);
            if (activeInHierarchy)
            {
                Lifecycle.Activate(component);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in mComponents)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default(T);
        }

        internal T[] GetComponents<T>()
        {
            var result = new List<T>();
            foreach (Component c in mComponents)
            {
                if (c is T t)
                {
                    result.Add(t);
                }
            }
            return result.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found, true);
            return found.Count > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found, false);
            return found.ToArray();
        }

        private static bool Collect<T>(GameObject go, bool includeInactive, List<T> found, bool firstOnly)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return false;
            }
            foreach (Component c in go.mComponents)
            {
                if (c is T t)
                {
                    found.Add(t);
                    if (firstOnly)
                    {
                        return true;
                    }
                }
            }
            foreach (Transform child in go.mTransform.mChildren)
            {
                if (Collect(child.gameObject, includeInactive, found, firstOnly) && firstOnly)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Walks every ancestor whether active or not, while Unity's GetComponentInParent skips
        /// inactive GameObjects unless includeInactive is true.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = mTransform; t != null; t = t.mParent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public void SetActive(bool value)
        {
            if (mDestroyed || mActiveSelf == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            mActiveSelf = value;
            if (activeInHierarchy != was)
            {
                Lifecycle.SetHierarchyActive(this, !was);
            }
        }
    }

    public class Component : Object
    {
        internal GameObject mGameObject;
        internal bool mAwoken;

        public GameObject gameObject => mGameObject;

        public Transform transform => mGameObject?.transform;

        public override string name
        {
            get { return mGameObject?.name; }
            set { mGameObject.name = value; }
        }

        public T GetComponent<T>() => mGameObject.GetComponent<T>();

        public T GetComponentInChildren<T>(bool includeInactive = false) => mGameObject.GetComponentInChildren<T>(includeInactive);

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => mGameObject.GetComponentsInChildren<T>(includeInactive);

        public T GetComponentInParent<T>() => mGameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Holds only whether OnEnable was last sent; there is no settable enabled property as in
        /// Unity, so a behaviour counts as enabled exactly while its GameObject is active in the
        /// hierarchy.
        /// </summary>
        internal bool mLiveEnabled;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool mStarted;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(this, routine);
            if (mDestroyed || gameObject == null || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive.");
                co.mDone = true;
                return co;
            }
            EngineLoop.sCoroutines.Add(co);
            co.Advance();
            return co;
        }
    }

    internal static class Lifecycle
    {
        private static readonly ConcurrentDictionary<(Type, string), MethodInfo> sMethods = new ConcurrentDictionary<(Type, string), MethodInfo>();

        private static MethodInfo Find(Type type, string message)
        {
            return sMethods.GetOrAdd((type, message), key =>
            {
                for (Type t = key.Item1; t != null && t != typeof(Component); t = t.BaseType)
                {
                    MethodInfo m = t.GetMethod(key.Item2, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                    if (m != null)
                    {
                        return m;
                    }
                }
                return null;
            });
        }

        internal static object Send(Component target, string message)
        {
            MethodInfo m = Find(target.GetType(), message);
            if (m == null)
            {
                return null;
            }
            try
            {
                return m.Invoke(target, null);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                // Exceptions from Awake, Start, Update and the other messages reach the caller
                // with their original stack trace, whereas Unity logs them and carries on.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        internal static void Activate(Component c)
        {
            if (!c.mAwoken)
            {
                c.mAwoken = true;
                Send(c, "Awake");
            }
            if (c is Behaviour b && !b.mDestroyed && b.gameObject.activeInHierarchy)
            {
                Enable(b);
            }
        }

        internal static void Enable(Behaviour b)
        {
            if (!b.mLiveEnabled)
            {
                b.mLiveEnabled = true;
                Send(b, "OnEnable");
            }
        }

        internal static void Disable(Behaviour b)
        {
            if (b.mLiveEnabled)
            {
                b.mLiveEnabled = false;
                Send(b, "OnDisable");
            }
        }

        internal static void SetHierarchyActive(GameObject go, bool active)
        {
            foreach (Component c in go.mComponents.ToArray())
            {
                if (c.mDestroyed || c.gameObject != go || go.activeInHierarchy != active)
                {
                    continue;
                }
                if (active)
                {
                    Activate(c);
                }
                else if (c is Behaviour b)
                {
                    Disable(b);
                }
            }
            foreach (Transform child in go.transform.mChildren.ToArray())
            {
                GameObject cgo = child.gameObject;
                if (!cgo.mDestroyed && cgo.mActiveSelf && cgo.activeInHierarchy == active)
                {
                    SetHierarchyActive(cgo, active);
                }
            }
        }

        internal static void DestroyComponent(Component c)
        {
            if (c.mDestroyed)
            {
                return;
            }
            if (c is Behaviour b)
            {
                Disable(b);
            }
            if (c.mAwoken)
            {
                Send(c, "OnDestroy");
            }
            c.mDestroyed = true;
            c.gameObject?.mComponents.Remove(c);
            if (c is MonoBehaviour mb)
            {
                EngineLoop.StopCoroutinesOf(mb);
            }
        }

        internal static void DestroyGameObject(GameObject go)
        {
            if (go.mDestroyed)
            {
                return;
            }
            foreach (Transform child in go.transform.mChildren.ToArray())
            {
                DestroyGameObject(child.gameObject);
            }
            foreach (Component c in go.mComponents.ToArray())
            {
                if (!(c is Transform))
                {
                    DestroyComponent(c);
                }
            }
            go.transform.Detach();
            go.transform.mDestroyed = true;
            go.mDestroyed = true;
            GameObject.sLive.Remove(go);
        }
    }
}
