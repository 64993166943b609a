// Stand-in for the Unity engine's Transform and RectTransform (positions and the parent/child tree only).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform mParent;
        internal readonly List<Transform> mChildren = new List<Transform>();

        internal Transform()
        {
        }

        [field: SerializeField] public Vector3 localPosition { get; set; }

        public Vector3 position
        {
            // Adds parent positions only, ignoring rotation and scale, unlike Unity, which applies
            // the parent's full transform.
            get { return mParent == null ? localPosition : mParent.position + localPosition; }
            set { localPosition = mParent == null ? value : value - mParent.position; }
        }

        public int childCount => mChildren.Count;

        /// <summary>
        /// Looks only at direct children by exact name, while Unity's Find also takes a
        /// slash-separated path to deeper descendants.
        /// </summary>
        public Transform Find(string name)
        {
            foreach (Transform child in mChildren)
            {
                if (child.name == name)
                {
                    return child;
                }
            }
            return null;
        }

        public IEnumerator GetEnumerator()
        {
            return mChildren.ToArray().GetEnumerator();
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            for (Transform t = parent; t != null; t = t.mParent)
            {
                if (t == this)
                {
                    Debug.LogError("Cannot make a transform a child of itself.");
                    return;
                }
            }
            GameObject go = gameObject;
            bool wasActive = go.activeInHierarchy;
            Vector3 world = position;
            AttachTo(parent);
            if (worldPositionStays)
            {
                position = world;
            }
            if (go.activeInHierarchy != wasActive)
            {
                Lifecycle.SetHierarchyActive(go, !wasActive);
            }
        }

        internal void AttachTo(Transform parent)
        {
            Detach();
            if (parent != null)
            {
                mParent = parent;
                parent.mChildren.Add(this);
            }
        }

        internal void Detach()
        {
            mParent?.mChildren.Remove(this);
            mParent = null;
        }
    }

    public class RectTransform : Transform
    {
        internal RectTransform()
        {
        }

        [field: SerializeField] public Vector2 anchoredPosition { get; set; }
        [field: SerializeField] public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        [field: SerializeField] public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        [field: SerializeField] public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
    }
}
