// Stand-in for UnityEngine.Material (Unity engine): shader properties can be set by name; nothing draws, so none are kept.
namespace UnityEngine
{
    public class Material : Object
    {
        public void SetFloat(string name, float value)
        {
        }

        public void SetColor(string name, Color value)
        {
        }
    }
}
