// Stand-in for the Unity engine's Transform and RectTransform: the parent hierarchy with local
// and world position, rotation and scale, and the movement helpers. No layout is computed.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World = 0, Self = 1 }

    public class Transform : Component, IEnumerable
    {
        internal Transform mParent;
        internal readonly List<Transform> mChildren = new List<Transform>();
        Vector3 mLocalPosition;
        Quaternion mLocalRotation = Quaternion.identity;
        Vector3 mLocalScale = Vector3.one;

        public Vector3 localPosition { get => mLocalPosition; set => mLocalPosition = value; }
        public Quaternion localRotation { get => mLocalRotation; set => mLocalRotation = value; }
        public Vector3 localScale { get => mLocalScale; set => mLocalScale = value; }
        public Vector3 localEulerAngles { get => mLocalRotation.eulerAngles; set => mLocalRotation = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => mParent == null ? mLocalPosition : mParent.TransformPoint(mLocalPosition);
            set => mLocalPosition = mParent == null ? value : mParent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation;
            set => mLocalRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value;
        }

        public Vector3 lossyScale => mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale);

        public Transform parent { get => mParent; set => SetParent(value, true); }

        public Transform root => mParent == null ? this : mParent.root;
        public int childCount => mChildren.Count;
        public Transform GetChild(int index) => mChildren[index];
        public bool IsChildOf(Transform p) => this == p || (mParent != null && mParent.IsChildOf(p));

        public void SetParent(Transform p) => SetParent(p, true);

        /// <summary>With worldPositionStays the world pose is kept and the local values change.</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == mParent)
            {
                return;
            }
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            if (mParent != null)
            {
                mParent.mChildren.Remove(this);
            }
            else
            {
                gameObject.mScene?.roots.Remove(gameObject);
            }
            mParent = p;
            if (p != null)
            {
                p.mChildren.Add(this);
                gameObject.SetSceneRecursive(p.gameObject.mScene);
            }
            else
            {
                gameObject.mScene?.roots.Add(gameObject);
            }
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                mLocalScale = p == null ? scale : Divide(scale, p.lossyScale);
            }
            gameObject.RefreshActivation();
        }

        /// <summary>Direct children by name; "a/b" walks down. Inactive children count.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.mChildren)
                {
                    if (c.gameObject.name == part && !c.mDestroyed)
                    {
                        next = c;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                t = next;
            }
            return t;
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = mLocalPosition + mLocalRotation * Vector3.Scale(mLocalScale, p);
            return mParent == null ? local : mParent.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 q = mParent == null ? p : mParent.InverseTransformPoint(p);
            return Divide(Quaternion.Inverse(mLocalRotation) * (q - mLocalPosition), mLocalScale);
        }

        public Vector3 TransformDirection(Vector3 d) => rotation * d;

        public void Translate(Vector3 translation) => Translate(translation, Space.Self);

        public void Translate(Vector3 translation, Space relativeTo) =>
            position += relativeTo == Space.Self ? TransformDirection(translation) : translation;

        public void Rotate(Vector3 eulers) => Rotate(eulers, Space.Self);
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);

        public void Rotate(Vector3 eulers, Space relativeTo) => Rotate(Quaternion.Euler(eulers), relativeTo);

        public void Rotate(Vector3 axis, float angle, Space relativeTo) => Rotate(Quaternion.AngleAxis(angle, axis), relativeTo);

        void Rotate(Quaternion q, Space relativeTo)
        {
            if (relativeTo == Space.Self)
            {
                mLocalRotation = mLocalRotation * q;
            }
            else
            {
                rotation = q * rotation;
            }
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude > 1e-12f)
            {
                rotation = Quaternion.LookRotation(dir, worldUp);
            }
        }

        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);

        public IEnumerator GetEnumerator() => mChildren.ToArray().GetEnumerator();

        internal void CopyLocal(Transform src)
        {
            mLocalPosition = src.mLocalPosition;
            mLocalRotation = src.mLocalRotation;
            mLocalScale = src.mLocalScale;
            if (this is RectTransform r && src is RectTransform s)
            {
                r.CopyRect(s);
            }
        }

        /// <summary>Puts t in this transform's place, keeping pose, parent and children.</summary>
        internal void ReplaceWith(Transform t)
        {
            t.mGameObject = mGameObject;
            t.CopyLocal(this);
            t.mParent = mParent;
            if (mParent != null)
            {
                mParent.mChildren[mParent.mChildren.IndexOf(this)] = t;
            }
            foreach (Transform c in mChildren)
            {
                c.mParent = t;
                t.mChildren.Add(c);
            }
            mChildren.Clear();
            mGameObject.mComponents[0] = t;
            mDestroyed = true;
        }

        static Vector3 Divide(Vector3 a, Vector3 b) =>
            new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
    }

    /// <summary>
    /// There is no rect property and no layout pass here, whereas Unity derives the rectangle from
    /// anchors, pivot and sizeDelta.
    /// </summary>
    public sealed class RectTransform : Transform
    {
        public enum Edge { Left = 0, Right = 1, Top = 2, Bottom = 3 }

        /// <summary>
        /// Anchors, sizeDelta and anchoredPosition are plain values here: changing them leaves
        /// localPosition untouched, while in Unity anchoredPosition and localPosition move
        /// together.
        /// </summary>
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchoredPosition { get; set; }
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        /// <summary>
        /// Anchors the rectangle to one edge of its parent, inset from it and sized along that
        /// axis, as Unity does.
        /// </summary>
        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            int axis = edge == Edge.Top || edge == Edge.Bottom ? 1 : 0;
            bool end = edge == Edge.Top || edge == Edge.Right;
            float anchor = end ? 1 : 0;
            Vector2 min = anchorMin, max = anchorMax, sd = sizeDelta, ap = anchoredPosition;
            if (axis == 0)
            {
                min.x = max.x = anchor;
                sd.x = size;
                ap.x = end ? -inset - size * (1 - pivot.x) : inset + size * pivot.x;
            }
            else
            {
                min.y = max.y = anchor;
                sd.y = size;
                ap.y = end ? -inset - size * (1 - pivot.y) : inset + size * pivot.y;
            }
            anchorMin = min;
            anchorMax = max;
            sizeDelta = sd;
            anchoredPosition = ap;
        }

        internal void CopyRect(RectTransform s)
        {
            anchorMin = s.anchorMin;
            anchorMax = s.anchorMax;
            anchoredPosition = s.anchoredPosition;
            sizeDelta = s.sizeDelta;
            pivot = s.pivot;
        }
    }
}
