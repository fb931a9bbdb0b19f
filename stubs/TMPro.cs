// Stand-in for TextMesh Pro: a UI text is the string it shows.
namespace TMPro
{
    public class TextMeshProUGUI
    {
        public string text;
    }
}
