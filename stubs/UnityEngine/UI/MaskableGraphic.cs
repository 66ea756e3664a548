// Stand-in for UnityEngine.UI.MaskableGraphic (Unity engine): a Graphic that masks can clip; nothing of its own here.
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
    }
}
