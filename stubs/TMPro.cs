// Stand-in for TextMesh Pro: a UI text is the string it shows.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text;
    }
}
