// Stand-in for UnityEngine.Transform (Unity engine): position, rotation and scale in a parent/child tree.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps local position, rotation and scale and works out world values by walking up the parent
    /// chain; SetParent moves the transform between child lists and, when asked, resets the locals
    /// so the world pose stays. Unlike Unity, lossyScale multiplies scales axis by axis without
    /// regard to rotation, and SetParent accepts the transform's own descendant as a parent, which
    /// Unity refuses.
    /// </summary>
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 localPositionValue = Vector3.zero;
        private Quaternion localRotationValue = Quaternion.identity;
        private Vector3 localScaleValue = Vector3.one;

        public Vector3 localPosition
        {
            get { return localPositionValue; }
            set { localPositionValue = value; }
        }

        public Vector3 localScale
        {
            get { return localScaleValue; }
            set { localScaleValue = value; }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPositionValue : parentTransform.TransformPoint(localPositionValue); }
            set { localPositionValue = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotationValue : parentTransform.rotation * localRotationValue; }
            set { localRotationValue = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = localScaleValue;
                return parentTransform == null ? s : Vector3.Scale(parentTransform.lossyScale, s);
            }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.parentTransform != null) t = t.parentTransform;
                return t;
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>The child with that name (a path of names split by '/'), or null.</summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                current = current.children.Find(child => child.name == part);
                if (current == null) return null;
            }
            return current;
        }

        public int GetSiblingIndex()
        {
            return parentTransform == null ? 0 : parentTransform.children.IndexOf(this);
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (ReferenceEquals(newParent, parentTransform)) return;
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;
            int oldScene = root.gameObject.sceneHandle;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            else gameObject.sceneHandle = oldScene;
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
                localScale = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
            }
            if (wasActive != gameObject.activeInHierarchy) Engine.Refresh(gameObject);
        }

        private static float Divide(float a, float b)
        {
            return b == 0f ? a : a / b;
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 local = localRotationValue * Vector3.Scale(localScaleValue, point) + localPositionValue;
            return parentTransform == null ? local : parentTransform.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
            local = Quaternion.Inverse(localRotationValue) * (local - localPositionValue);
            return new Vector3(Divide(local.x, localScaleValue.x), Divide(local.y, localScaleValue.y), Divide(local.z, localScaleValue.z));
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
        {
            Quaternion turn = Quaternion.Euler(xAngle, yAngle, zAngle);
            if (relativeTo == Space.Self) localRotationValue = localRotationValue * turn;
            else rotation = turn * rotation;
        }

        internal void CopyLocal(Transform from)
        {
            localPositionValue = from.localPositionValue;
            localRotationValue = from.localRotationValue;
            localScaleValue = from.localScaleValue;
        }

        internal void ReplaceWith(Transform replacement)
        {
            replacement.CopyLocal(this);
            replacement.parentTransform = parentTransform;
            if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(this)] = replacement;
            foreach (Transform child in children)
            {
                child.parentTransform = replacement;
                replacement.children.Add(child);
            }
            children.Clear();
            replacement.owner = owner;
            owner.components[0] = replacement;
            Engine.Register(replacement);
            destroyed = true;
        }
    }
}
