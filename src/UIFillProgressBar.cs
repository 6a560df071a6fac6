using UnityEngine;

/// <summary>
/// A filled bar (0..100): the fill sprite shows the current value, the burn sprite trails it.
/// </summary>
public class UIFillProgressBar : MonoBehaviour
{
	public UISprite fill;
	public UISprite burn;
	public int value = 100;

	public void SetValueCurrent(int val)
	{
		value = Mathf.Clamp(val, 0, 100);
		fill.fillAmount = value * 0.01f;
		if(burn != null) burn.fillAmount = Mathf.Max(burn.fillAmount - Time.deltaTime, fill.fillAmount);
	}

	public void changeColor(Color color)
	{
		fill.color = color;
	}

	public void changeBurnColor(Color color)
	{
		if(burn != null) burn.color = color;
	}
}
