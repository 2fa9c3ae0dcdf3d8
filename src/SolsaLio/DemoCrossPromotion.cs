/*
 * Waits ten seconds after start, then replaces the current scene with DemoCrossPromotion2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using SolsaLio;

namespace SolsaLio
{
    public class DemoCrossPromotion : MonoBehaviour
    {

        // Use this for initialization
        void Start()
        {
            StartCoroutine(LoadScene());
        }

        IEnumerator LoadScene()
        {
            // The wait uses scaled time, so a time scale of zero stops the switch from happening.
            yield return new WaitForSeconds(10);
            SceneManager.LoadScene("DemoCrossPromotion2");
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
