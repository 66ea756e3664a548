// Stand-in for UnityEngine.RectTransform (Unity engine): a UI Transform that keeps its anchors, pivot and size as set.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta = new Vector2(100f, 100f);

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
