using UnityEngine;

/// <summary>
/// The store's purchase state: loading while the billing plug-in works, completed after, hidden on failure.
/// </summary>
public class loadingLabel : MonoBehaviour
{
	public UILabel label;

	public void turnLoading()
	{
		gameObject.SetActive(true);
		label.text = "Loading...";
	}

	public void turnCompleted()
	{
		gameObject.SetActive(true);
		label.text = "Completed!";
	}

	public void turnHidden()
	{
		gameObject.SetActive(false);
	}
}
