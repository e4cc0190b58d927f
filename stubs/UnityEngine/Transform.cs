// Stands in for UnityEngine.Transform and RectTransform: the hierarchy and placement (world placement leaves scale out).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        [SerializeField] internal Vector3 lp;
        [SerializeField] internal Quaternion lr = Quaternion.identity;
        [SerializeField] internal Vector3 ls = Vector3.one;

        /// <summary>
        /// Unity's parent also has a setter, but here it is read-only, so reparenting goes only
        /// through SetParent.
        /// </summary>
        public Transform parent => parentT;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Quaternion localRotation { get => lr; set => lr = value.Normalized(); }
        public Vector3 localEulerAngles => lr.eulerAngles;

        public Vector3 position
        {
            get => parentT is null ? lp : parentT.position + parentT.rotation * lp;
            set => lp = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
        }

        public Quaternion rotation
        {
            get => parentT is null ? lr : parentT.rotation * lr;
            set => localRotation = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value.Normalized();
        }

        public void Rotate(Vector3 eulers) => localRotation = lr * Quaternion.Euler(eulers);
        public void Rotate(Vector3 axis, float angle) => localRotation = lr * Quaternion.AngleAxis(angle, axis);
        public void Translate(Vector3 translation) => position += rotation * translation;

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            var (pos, rot) = (position, rotation);
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
        }

        internal RectTransform BecomeRect()
        {
            var r = new RectTransform { go = go, parentT = parentT, lp = lp, lr = lr, ls = ls };
            r.children.AddRange(children);
            children.ForEach(c => c.parentT = r);
            if (parentT != null)
            {
                parentT.children[parentT.children.IndexOf(this)] = r;
            }
            go.components[0] = r;
            return r;
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Unity measures anchoredPosition from the anchors to the pivot, but this stub just uses
        /// localPosition x and y.
        /// </summary>
        public Vector2 anchoredPosition { get => new Vector2(lp.x, lp.y); set => lp = new Vector3(value.x, value.y, lp.z); }
    }
}
