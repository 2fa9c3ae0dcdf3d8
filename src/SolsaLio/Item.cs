using UnityEngine;

namespace SolsaLio
{
    /// <summary>
    /// A carousel item: eases scale and rotation toward their End values as well as position.
    /// </summary>
    public class Item : AnimUI
    {
        public Vector3 vEndScale;

        public Vector3 vOrgScale;

        public Quaternion vEndRotation;

        public Quaternion vOrgRotation;

        void Awake()
        {
            vOrgScale = transform.localScale;
            vOrgRotation = transform.localRotation;
            vEndScale = vOrgScale;
            vEndRotation = vOrgRotation;
        }

        protected override void Update()
        {
            base.Update();
            transform.localScale = Vector3.Lerp(transform.localScale, vEndScale, Time.deltaTime * m_fEaseSpeed);
            transform.localRotation = Quaternion.Lerp(transform.localRotation, vEndRotation, Time.deltaTime * m_fEaseSpeed);
        }
    }
}
