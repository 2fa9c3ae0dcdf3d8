// Stand-in for Unity's Transform and RectTransform: a parent, ordered children and local
// position, scale and rotation. Position is the parent's position plus localPosition.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Transform, position only adds localPosition to the parent's position, so a
    /// parent's rotation and scale never change a child's world position; a root's sibling index is
    /// always 0 here, while Unity orders scene roots.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform m_parent;
        internal List<Transform> m_listChildren = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
            set { localPosition = m_parent == null ? value : value - m_parent.position; }
        }

        public Transform parent
        {
            get { return m_parent; }
        }

        public int childCount
        {
            get { return m_listChildren.Count; }
        }

        /// <summary>
        /// Appends this as the parent's last child; the parent it already has changes nothing.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            if (parent == m_parent)
            {
                return;
            }
            Vector3 vPosition = position;
            m_parent?.m_listChildren.Remove(this);
            m_parent = parent;
            parent?.m_listChildren.Add(this);
            if (worldPositionStays)
            {
                position = vPosition;
            }
        }

        public Transform GetChild(int index)
        {
            return m_listChildren[index];
        }

        public int GetSiblingIndex()
        {
            return m_parent == null ? 0 : m_parent.m_listChildren.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            if (m_parent == null)
            {
                return;
            }
            m_parent.m_listChildren.Remove(this);
            m_parent.m_listChildren.Insert(Mathf.Clamp(index, 0, m_parent.m_listChildren.Count), this);
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        public IEnumerator GetEnumerator()
        {
            return m_listChildren.ToArray().GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        public Rect rect { get; set; }
    }
}
