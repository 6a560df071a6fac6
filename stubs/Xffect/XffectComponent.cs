// Stand-in for the Xffect plug-in's XffectComponent: Active/DeActive show or hide the effect object.
using UnityEngine;

namespace Xft
{
	public class XffectComponent : MonoBehaviour
	{
		public void Active()
		{
			gameObject.SetActive(true);
		}

		public void DeActive()
		{
			gameObject.SetActive(false);
		}
	}
}
