/*
 * A missile that carries a grabbed unit. grabVictim kills the victim, parents it under the
 * missile, derives the hit damage from its weapons and launches an arced, tracking flight toward
 * target t. explode plays the sound, shows the explosion at the missile, detaches and deactivates
 * the victim, and destroys the missile, so grabVictim must run first to set victim.
 */
using UnityEngine;

public class slingMissile : missileScript {
	private statsController victim;

	
	public override void explode()
	{        
        MasterAudio.PlaySound3DAtTransformAndForget(explodeSound[sound], myTrans);
		if(explosion != null)
		{
			explosion.transform.position = myTrans.position;
			explosion.SetActive(true);
		}
		myTrans.position = Vector3.zero;
		victim.myTrans.parent = null;
		victim.gameObject.SetActive(false);
		Destroy(gameObject);
	}
	
	public void grabVictim(statsController v, statsController mage, Transform t)
	{
		victim = v;

		damage = 0;
       
		// This sums the damage of the first four weapon slots, skipping empty ones.
		for(int i = 0; i < 4; ++i)
		{
			if(victim.wpn[i] != null)
			{
				damage += victim.wpn[i].damage;
			}
		}
        if (victim.wpn[0] != null)
        {
            // The damage type comes from weapon slot 0 only; if that slot is empty, the existing
            // damageType is kept.
            damageType = victim.wpn[0].damage_type;
        }
		// Example: weapons totalling 15 with rot 5 give 15*20/5 = 60 damage.
		damage = damage*20/victim.rot;		
		myTrans.position = victim.myTrans.position + victim.cc.center * 1.2f;
		myTrans.rotation = Quaternion.LookRotation(Vector3.up);
		victim.myTrans.parent = myTrans;
		victim.instaKill();
		
		Velocity = 20;
        Accelaration = 10;
        Life = 15;
        caster = mage;
        target1 = t;
        CharacterController cc = target1.GetComponent<CharacterController>();
        if (cc != null)
        {
            // The aim point is scaled by the target's x scale; a target without a controller gets
            // a fixed 1.4 up.
            targetHeight = cc.center * target1.localScale.x;
        }
        else
        {
            targetHeight = Vector3.up * 1.4f;
        }
        qg = 100;
        id = spellEnum.ram;
        ElapsedTime = 0;
        type = missileType.arc;
        element = spellMethods.spellElement(id);
        if (explosion != null)
        {
            explosion.transform.position = Vector3.zero;
            explosion.SetActive(false);
        }
		
		myTrans.LookAt(target1.transform.position + targetHeight);
        // A pitch of -40 tilts the missile's forward direction upward toward the target for the
        // arc launch.
        myTrans.eulerAngles = new Vector3(-40, myTrans.eulerAngles.y, myTrans.eulerAngles.z);

        targetPos = target1.position + targetHeight;

		tracking = true;
	}
}
