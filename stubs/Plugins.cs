// Stand-ins for outside plug-ins: NGUI's label (UILabel) and the Tapjoy ad SDK's namespace, which
// Constantss imports and calls nothing in.
public class UILabel : UnityEngine.MonoBehaviour { public string text; }

namespace Tapjoy
{
    enum Unused { }
}
