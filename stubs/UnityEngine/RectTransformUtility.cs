// Stand-in for UnityEngine.RectTransformUtility (Unity engine): screen points to a rectangle's local space, for a 1920x1080 screen-space canvas with its rectangles unscaled.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        /// <summary>
        /// The screen point relative to the rectangle's world position, taking the screen centre as
        /// the canvas origin.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 origin = rect.position;
            localPoint = new Vector2(screenPoint.x - 1920f / 2f - origin.x, screenPoint.y - 1080f / 2f - origin.y);
            return true;
        }
    }
}
