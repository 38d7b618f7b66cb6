// Stand-in for the game engine's Transform and RectTransform: the parent/child hierarchy with local
// position, rotation and scale, the world values and matrices derived from them, paths for Find.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps each object's local position, rotation and scale together with links to its parent and
    /// children, and works out world values, directions and matrices by recursing up the parent
    /// chain. SetParent reads the world pose before relinking and writes it back afterwards, then
    /// reports any change in activeInHierarchy to Host.
    /// </summary>
    public class Transform : Component
    {
        internal Vector3 localPos;

        internal Quaternion localRot = Quaternion.identity;

        internal Vector3 localScl = Vector3.one;

        internal Transform parentT;

        internal readonly List<Transform> children = new List<Transform>();

        internal virtual void CopyLocal(Transform from)
        {
            localPos = from.localPos;
            localRot = from.localRot;
            localScl = from.localScl;
        }

        public Vector3 localPosition
        {
            get { return localPos; }
            set { localPos = value; }
        }

        public Quaternion localRotation
        {
            get { return localRot; }
            set { localRot = value; }
        }

        public Vector3 localScale
        {
            get { return localScl; }
            set { localScl = value; }
        }

        public Vector3 position
        {
            get { return parentT == null ? localPos : parentT.TransformPoint(localPos); }
            set { localPos = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? localRot : parentT.rotation * localRot; }
            set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            get { return parentT == null ? localScl : Mul(parentT.lossyScale, localScl); }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public Vector3 right
        {
            get { return rotation * Vector3.right; }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 p = localPos + localRot * Mul(localScl, point);
            return parentT == null ? p : parentT.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            if (parentT != null)
                point = parentT.InverseTransformPoint(point);
            return Mul(Inv(localScl), Quaternion.Inverse(localRot) * (point - localPos));
        }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 m = Matrix4x4.TRS(localPos, localRot, localScl);
                return parentT == null ? m : parentT.localToWorldMatrix * m;
            }
        }

        public Matrix4x4 worldToLocalMatrix
        {
            get
            {
                return localToWorldMatrix.inverse;
            }
        }

        /// <summary>Setting it keeps the world position, rotation and scale.</summary>
        public Transform parent
        {
            get { return parentT; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if ((object)p != null && p.dead)
                p = null;
            if (p == parentT || p == this)
                return;
            bool was = go.activeInHierarchy;
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            if (parentT != null)
                parentT.children.Remove(this);
            parentT = p;
            if (p != null)
                p.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                localScl = p == null ? scale : Mul(scale, Inv(p.lossyScale));
            }
            if (was != go.activeInHierarchy)
                Host.ActiveChanged(go, was);
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }

        /// <summary>Turns about the object's own axes by Euler angles in degrees.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        /// <summary>Points forward at the target, keeping up as near world up as it can.</summary>
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 f = worldPosition - position;
            if (f.sqrMagnitude > 1e-12f)
                rotation = Quaternion.LookRotation(f, Vector3.up);
        }

        /// <summary>A child by name, or a path of names such as "LevelFinish/CamPos".</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t == null)
                    return null;
            }
            return t;
        }

        public Transform FindChild(string path)
        {
            return Find(path);
        }

        public void SetAsLastSibling()
        {
            if (parentT == null)
                return;
            parentT.children.Remove(this);
            parentT.children.Add(this);
        }

        static Vector3 Mul(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        static Vector3 Inv(Vector3 s)
        {
            return new Vector3(s.x == 0f ? 0f : 1f / s.x, s.y == 0f ? 0f : 1f / s.y, s.z == 0f ? 0f : 1f / s.z);
        }
    }

    /// <summary>The transform of a UI object (Image, Text, Button, Slider require it).</summary>
    public class RectTransform : Transform
    {
        /// <summary>
        /// This is the only rect data kept, and CopyLocal copies it. Unlike the engine's
        /// RectTransform, there are no anchors, pivot or rect, and sizeDelta never affects the
        /// position or the matrices computed here.
        /// </summary>
        public Vector2 sizeDelta;

        internal override void CopyLocal(Transform from)
        {
            base.CopyLocal(from);
            RectTransform rt = from as RectTransform;
            if (rt != null)
                sizeDelta = rt.sizeDelta;
        }
    }
}
