// Stand-in for UnityEngine.UI.Shadow (Unity engine): a drop-shadow effect on a Graphic; only its enabled flag matters here.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Shadow : UIBehaviour
    {
    }
}
