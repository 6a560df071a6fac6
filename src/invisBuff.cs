using UnityEngine;

// invisible to enemy units until the time is up or invisibility is dispelled
public class invisBuff : buff_script
{
	statsController target;
	int newskin;

	public void setup(int skin, float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		target = hookBuff(dura, mana, spell, ss);
		newskin = skin;
		target.cloaked = true;
		target.buffedness++;
		target.removeInvis += dispel;
		target.skinSet += skinChange;
		target.updateSkin();
	}

	void skinChange()
	{
		target.newSkinMat = newskin;
	}

	public override void dispel()
	{
		target.cloaked = false;
		target.buffedness--;
		target.removeInvis -= dispel;
		target.skinSet -= skinChange;
		target.updateSkin();
		unhookBuff(target);
	}
}
