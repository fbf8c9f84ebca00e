// Stand-in for TextMesh Pro's world-space text: the text only.
namespace TMPro
{
    public class TextMeshPro : UnityEngine.UI.Graphic
    {
        public string text { get; set; } = string.Empty;
    }
}
