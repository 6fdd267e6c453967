// Stand-in for the touch-control asset's on-screen button (ControlFreak2), which no package
// registry serves: the scripts only switch it on and off.
using UnityEngine;

namespace ControlFreak2
{
    public class TouchButton : MonoBehaviour { }
}
