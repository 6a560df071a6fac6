using UnityEngine;

// Lich feat: the first death in a battle is undone, and the mage gains +100% spell power
public class lichBuff : buff_script
{
	spellcasting_script target;

	public void setup(spellcasting_script sc)
	{
		target = sc;
		mp = 1000;
		id = spellEnum.special;
		GetComponent<statsController>().onLifeChanged += rise;
	}

	void rise(statsController sender)
	{
		if (sender.cur_hp > 0) return;
		sender.onLifeChanged -= rise;
		sender.heal(sender.max_hp - sender.cur_hp);
		for (int i = 0; i < 8; i++) target.spellElementPower[i] += 1;
		GOM.gfxInstPOD("curseGFX", Vector3.zero, sender);
		Destroy(this);
	}
}
