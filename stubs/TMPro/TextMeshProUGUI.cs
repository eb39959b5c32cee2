// Stand-in for TextMesh Pro's UI text component; the game only imports the namespace, so nothing is kept.
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : MaskableGraphic
    {
    }
}
