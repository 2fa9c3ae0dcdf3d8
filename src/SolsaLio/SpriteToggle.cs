using UnityEngine;
using UnityEngine.UI;

namespace SolsaLio
{
    public class SpriteToggle : MonoBehaviour
    {
        public Sprite spriteOn, spriteOff;

        /// <summary>
        /// Puts the matching sprite on this object's Image.
        /// </summary>
        public bool bIsOn
        {
            set { GetComponent<Image>().sprite = value ? spriteOn : spriteOff; }
        }
    }
}
