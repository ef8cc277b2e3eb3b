// Stand-in for Unity's Transform: a parent chain of positions and rotations (scale is not used by the game).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get; private set; }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 right
        {
            get { return rotation * Vector3.right; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            bool wasActive = gameObject.activeInHierarchy;

            SetParentRaw(newParent);
            if (worldPositionStays)
            {
                // Only world position and rotation are kept; Unity's SetParent with
                // worldPositionStays also adjusts the local scale.
                position = worldPosition;
                rotation = worldRotation;
            }

            if (!wasActive && gameObject.activeInHierarchy)
                EngineLoop.Activate(gameObject);
            else if (wasActive && !gameObject.activeInHierarchy)
                EngineLoop.Deactivate(gameObject);
        }

        internal void SetParentRaw(Transform newParent)
        {
            DetachFromParent();
            parent = newParent;
            if (newParent != null)
                newParent.children.Add(this);
        }

        internal void DetachFromParent()
        {
            if (parent != null)
                parent.children.Remove(this);
            parent = null;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }
}
