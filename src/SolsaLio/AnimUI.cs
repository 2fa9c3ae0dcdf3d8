using UnityEngine;

namespace SolsaLio
{
    /// <summary>
    /// Eases its local position toward vEndPos every frame.
    /// </summary>
    public class AnimUI : MonoBehaviour
    {
        protected const float m_fEaseSpeed = 10f;

        public int selectIndex;

        public Vector2 vEndPos;

        protected virtual void Update()
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, vEndPos, Time.deltaTime * m_fEaseSpeed);
        }
    }
}
