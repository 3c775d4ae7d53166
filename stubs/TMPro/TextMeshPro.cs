// Stand-in for TextMesh Pro's UI text component: keeps its text and colour; nothing is drawn.
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : MaskableGraphic
    {
        public string text = "";
    }
}
