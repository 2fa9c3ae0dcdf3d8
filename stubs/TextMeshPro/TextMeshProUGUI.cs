// Stand-in for TextMesh Pro's UI text component: it holds its text and draws nothing.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text;
    }
}
