// Stand-in for the Unity engine's UI components, written from what the scripts call. Nothing is
// drawn: a Graphic only keeps the alpha it was last faded to.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public float alpha { get; private set; } = 1;

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => this.alpha = alpha;
    }

    public class Text : Graphic
    {
        public string text { get; set; }
    }

    public class Button : MonoBehaviour
    {
        public Graphic targetGraphic;
    }
}
