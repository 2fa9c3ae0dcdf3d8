/*
 * Wires each tab button so a click unfocuses the previously clicked tab and focuses the new one;
 * Start then selects defaultTabIndex.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SolsaLio
{
    public class SlidePanel : MonoBehaviour
    {
        public List<GameObject> listBtnTabs;

        public int defaultTabIndex;

        private GameObject currentBtnTab;

        private GameObject lastBtnTab;

        private int tabLength;

        void Start()
        {
            for (int i=0;i<listBtnTabs.Count;i++)
            {
                var btnTab = listBtnTabs[i].GetComponent<BtnTab>();
                // btnTab is declared inside the loop, so each listener captures its own tab.
                btnTab.GetComponent<Button>().onClick.AddListener(() => OnButtonClick(btnTab));
            }

            OnButtonClick(listBtnTabs[defaultTabIndex].GetComponent<BtnTab>());
        }

        private void OnButtonClick(BtnTab btnTab)
        {
            currentBtnTab = btnTab.gameObject;

            // False on the first call from Start, so nothing is unfocused then; clicking the
            // focused tab again unfocuses it and refocuses it.
            if (lastBtnTab)
            {
                lastBtnTab.GetComponent<BtnTab>().SetUnfocusedPanel();
            }

            lastBtnTab = currentBtnTab;

            btnTab.SetFocusedPanel();
        }

        void Update()
        {

        }
    }
}
