// Stand-in for UnityEngine.UI.Mask (Unity UI): a clipping component kept as a plain component; nothing is clipped.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Mask : UIBehaviour
    {
    }
}
