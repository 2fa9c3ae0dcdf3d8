/*
 * Shows its panel when the tab gains focus and hides it when focus leaves.
 */
using UnityEngine;

namespace SolsaLio
{
    public class BtnTab : MonoBehaviour
    {
        public GameObject objPanel;

        public void SetFocusedPanel()
        {
            objPanel.SetActive(true);
        }

        public void SetUnfocusedPanel()
        {
            objPanel.SetActive(false);
        }
    }
}
