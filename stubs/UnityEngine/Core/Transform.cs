// Stand-in for Unity's UnityEngine.Transform and RectTransform (engine not available here).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 m_Position;
        Quaternion m_Rotation = Quaternion.identity;
        Vector3 m_Scale = Vector3.one;

        public Vector3 localPosition
        {
            get => m_Position;
            set => m_Position = value;
        }

        public Quaternion localRotation
        {
            get => m_Rotation;
            set => m_Rotation = value;
        }

        public Vector3 localScale
        {
            get => m_Scale;
            set => m_Scale = value;
        }

        public Vector3 position
        {
            get => parentT == null ? m_Position : parentT.TransformPoint(m_Position);
            set => m_Position = parentT == null ? value : parentT.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentT == null ? m_Rotation : parentT.rotation * m_Rotation;
            set => m_Rotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }

        // Euler angles in the engine's Z-X-Y order, each read back in 0..360.
        public Vector3 localEulerAngles
        {
            get => m_Rotation.eulerAngles;
            set => m_Rotation = Quaternion.Euler(value);
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        // The product of the local scales up the chain (rotation ignored).
        public Vector3 lossyScale => parentT == null ? m_Scale : Scale(parentT.lossyScale, m_Scale);

        public Vector3 forward => rotation * Vector3.forward;

        public Transform parent
        {
            get => parentT;
            set => SetParent(value);
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Scale(lossyScale, p);

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }

        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        internal static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

        // By default the world position, rotation and scale are kept; with false the local ones.
        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            if (p == null)
            {
                p = null; // a destroyed parent counts as none
            }
            for (Transform t = p; t != null; t = t.parentT)
            {
                if (t == this)
                {
                    return;
                }
            }
            bool was = gameObject.Running;
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                m_Scale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            Engine.ActiveChanged(gameObject, was);
        }

        // A child by name, or a descendant by a path "a/b/c"; inactive ones included.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }

        /// <summary>
        /// A root transform, one with no parent, keeps its place in this stub, unlike Unity, which
        /// also reorders root objects among the scene's roots.
        /// </summary>
        public void SetAsLastSibling()
        {
            if (parentT != null)
            {
                parentT.children.Remove(this);
                parentT.children.Add(this);
            }
        }

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d != Vector3.zero)
            {
                rotation = Quaternion.LookRotation(d);
            }
        }

        // Turns about the object's own axes.
        public void Rotate(Vector3 eulers) => m_Rotation = m_Rotation * Quaternion.Euler(eulers);

        internal virtual void CopyPose(Transform from)
        {
            m_Position = from.m_Position;
            m_Rotation = from.m_Rotation;
            m_Scale = from.m_Scale;
        }
    }

    // Layout data only; anchoredPosition is the local x and y.
    public class RectTransform : Transform
    {
        /// <summary>
        /// sizeDelta, offsetMin and offsetMax are independent fields in this stub, unlike Unity,
        /// where each is derived from the others and the anchors, so setting one there changes the
        /// rest.
        /// </summary>
        public Vector2 sizeDelta { get; set; }
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 offsetMin { get; set; }
        public Vector2 offsetMax { get; set; }

        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        internal override void CopyPose(Transform from)
        {
            base.CopyPose(from);
            if (from is RectTransform r)
            {
                sizeDelta = r.sizeDelta;
                anchorMin = r.anchorMin;
                anchorMax = r.anchorMax;
                offsetMin = r.offsetMin;
                offsetMax = r.offsetMax;
            }
        }
    }
}
