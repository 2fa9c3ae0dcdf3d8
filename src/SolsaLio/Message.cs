/*
 * Caches its own TextMeshProUGUI in Awake, which ShowMessage writes right after instantiating.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;


namespace SolsaLio
{
    public class Message : MonoBehaviour
    {
        public TextMeshProUGUI textMsg;

        void Awake()
        {
            textMsg = GetComponent<TextMeshProUGUI>();
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
