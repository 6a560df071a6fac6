using UnityEngine;

// turned to stone (mode 0) or frozen in ice (mode 1): the unit cannot walk nor attack
public class petrifyBuff : buff_script
{
	statsController target;
	int newskin;

	public void setup(float dura, float mana, spellEnum spell, IBuffEvent ss, int mode)
	{
		target = hookBuff(dura, mana, spell, ss);
		newskin = mode;
		target.frozen = true;
		target.skinSet += skinChange;
		target.updateSkin();
	}

	void skinChange()
	{
		target.newSkinMat = newskin;
	}

	public override void dispel()
	{
		target.frozen = false;
		target.skinSet -= skinChange;
		target.updateSkin();
		unhookBuff(target);
	}
}
