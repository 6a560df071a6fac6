// Stand-in for NGUI's UIPanel, UIRoot and UIFont: plain holders of the fields the game reads.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public GameObject cachedGameObject { get { return gameObject; } }
}

public class UIRoot : MonoBehaviour
{
	public float pixelSizeAdjustment = 1f;
}

public class UIFont : MonoBehaviour
{
}
