// Stand-in for NGUI's UICamera: delivers a press to an object, and a drag by a screen distance between its two ends;
// lastHit is what lies under the touch when it ends (the pressed object, or the object it was dragged onto).
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static RaycastHit lastHit;

	public static void Press(GameObject go, GameObject releasedOver = null, Vector2 drag = default)
	{
		lastHit = new RaycastHit { collider = (releasedOver != null ? releasedOver : go).collider };
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		if (drag != Vector2.zero) go.SendMessage("OnDrag", drag, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
	}
}
