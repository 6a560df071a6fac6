/*
 * Runs a computer-controlled mage: every few seconds it picks something to cast from three
 * priority lists, then either summons a pact's creatures or channels a hand spell, paying mana per
 * element. Both pacts and spells share one index space (0–5 are pacts, 6 and up are hand slots
 * plus 6), and checkSpellTarget writes selectedTarget as a side effect that castSpell and
 * summonCoroutine read later, so the check must run just before the cast. A coroutine steers the
 * NavMeshAgent toward a weighted average of friendly unit positions, while Update turns and
 * animates the body toward the agent's steering point. Mana refills on a half-second timer that
 * also drives the foe mana bars.
 */
using UnityEngine;
using System.Collections;
using System.Text;

/// <summary>
/// Units are read from tracker_gui's flat tables at faction*40 + slot*5 + subunit (8 slots of 5 per
/// faction); pact index p summons into slot p+2, so slots 2–7 hold summoned pacts.
/// </summary>
public class ai_spellcasting : spellcasting_script {

	/// <summary>
	/// Time.time after which Update may choose the next cast; pushed 3–7 seconds ahead each time it
	/// fires.
	/// </summary>
	protected float aiTimer;
	/// <summary>
	/// Scratch values shared by the checkSpellTarget cases; each case re-initialises the ones it
	/// reads before its loops.
	/// </summary>
	int tempINT;
	float tempFLOAT, tempFLOAT2, tempFLOAT3;
	/// <summary>
	/// Raises both ends of each line-of-sight Linecast by 2 units so the ray runs above ground
	/// level rather than along it.
	/// </summary>
	Vector3 vHeight = new Vector3(0f,2f,0f);
	/// <summary>
	/// Last steering point the agent reported; Vector3.zero means none has been seen yet, and
	/// Update then keeps the mage idle.
	/// </summary>
	Vector3 tempVec, lastGoodDestination = Vector3.zero;
	NavMeshAgent nav;

	/// <summary>
	/// Top-priority cast indices tried by whatToCast; bootSecond and bootThird are only tried when
	/// nothing here is castable.
	/// </summary>
	public int[] bootFirst = new int[4];
	public int[] bootSecond = new int[4];
	public int[] bootThird = new int[3];

	/// <summary>
	/// Weights for the destination average: this one applies to the start position and to defender
	/// units, the next two to bodyguards and to attacker-type units.
	/// </summary>
	public float defenderWeight = 0.5f;
	public float bodyguardWeight = 0.25f;
	public float attackerWeight = 1f;

	/// <summary>
	/// Takes the arrays as given (array assignment shares the instance), so later writes such as
	/// whatToCast's swaps change the caller's arrays too. Start reads max_mp at indices 0–7 and
	/// builds the hand and pacts from these, so this must run before Start.
	/// </summary>
	public void setupMage(pactEnum[] pE, spellEnum[] sE, float[] max, float[] regen, float[] affin, float[] pP, float[] sP, int[] b1, int[] b2, int[] b3){
		_army = pE;
		_hand = sE;
		max_mp = max;
		mp_regen = regen;
		elementalAffinity = affin;
		pactElementPower = pP;
		spellElementPower = sP;
		bootFirst = b1;
		bootSecond = b2;
		bootThird = b3;
	}

	/// <summary>
	/// Waits one frame first so Start has finished assigning stats and nav before the loop reads
	/// them.
	/// </summary>
	IEnumerator setDestination(){
		yield return null;
		int f = stats.faction;
		while (!stats.dead){
			yield return new WaitForSeconds(0.2f);
			// The start position is always in the average with weight defenderWeight, so the mage
			// drifts home when nothing else counts. Example: defenderWeight 0.5, start at the
			// origin, one attacker at (10,0,0) with weight 1 gives (10,0,0)/1.5 = (6.67,0,0).
			Vector3 averagePosition = stats.startPosition * defenderWeight;
			float totalWeight = defenderWeight;

			Vector3 atkPosition = Vector3.zero;
			float atkWeight = 0f;
			Vector3 dfdPosition = Vector3.zero;
			float dfdWeight = 0f;

			// Scans only slots 2–7 (summoned pacts) of this mage's faction, and only slots whose
			// unit_summoned flag is set.
			int j = 2;
			while (j < 8){
				int k = 0;
				while (k < 5){
					if (tracker_gui.unitStats[f*40+j*5+k] != null && !tracker_gui.unitStats[f*40+j*5+k].dead && tracker_gui.unit_summoned[f * 8 + j]){
						if (tracker_gui.unitStats[f*40+j*5+k].ai_type == ai.assassin || tracker_gui.unitStats[f*40+j*5+k].ai_type == ai.sieger || tracker_gui.unitStats[f*40+j*5+k].ai_type == ai.attacker){
							atkPosition += tracker_gui.unit[f*40+j*5+k].position * attackerWeight;
							atkWeight += attackerWeight;
						} else if (tracker_gui.unitStats[f*40+j*5+k].ai_type == ai.defender){
							dfdPosition += tracker_gui.unit[f*40+j*5+k].position * defenderWeight;
							dfdWeight += defenderWeight;
						} else if (bodyguardWeight > 0 && tracker_gui.unitStats[f*40+j*5+k].ai_type == ai.bodyguard){
							averagePosition += tracker_gui.unit[f*40+j*5+k].position * bodyguardWeight;
							totalWeight += bodyguardWeight;
						}
						// Yields one frame per counted unit, spreading the scan over frames; unit
						// state can change between frames of one pass.
						yield return null;
					}
					k++;
				}
				j++;
			}

			averagePosition += atkPosition;
			totalWeight += atkWeight;

			// Defenders pull only when they outweigh attackers: two defenders (1.0) against one
			// attacker (1.0) are left out, three (1.5) are added.
			if (atkWeight < dfdWeight){
				averagePosition += dfdPosition;
				totalWeight += dfdWeight;
			}

			averagePosition /= totalWeight;
			// A disabled agent would reject SetDestination, so the average is simply dropped that
			// round.
			if (nav.enabled){
				nav.SetDestination(averagePosition);
			}

		}
	}

	/// <summary>
	/// Sets the AI flag and default modifiers, draws the opening hand, loads all six pacts, maps
	/// mana bars, then starts regeneration and steering.
	/// </summary>
	protected override void Start(){
		isAI = true;
		property.silenced = 0;
		manaAdjustment.manaHosed = 0;
		boostedElement = -1;
		manaAdjustment.manaRegenFactor = 1f;
		manaAdjustment.cirManaRate = 1;
		property.castingTimeFactor = 1;
		property.castingTimeFactor = 1;
		property.saveDifficulty = 1f;
		property.cirDistance = 50;
		stats = GetComponent<statsController>();
		animator = GetComponent<Animator>();
		nav = GetComponent<NavMeshAgent>();
		nav.stoppingDistance = 2f;
		stats.spcasting = this;
		boostedElement = -1;
		myTrans = transform;
		tracker = tracker_gui.tracker;
		spells[0] = gameObject.AddComponent<spell_script>();
		
		// CDtimer is cleared after drawCard because drawCard sets a 20-second cooldown; swapping
		// the two lines would leave the opening hand unusable until that runs out.
		for (int e1 = 0; e1 < 5; e1++){
			drawCard(e1);
			CDtimer[e1] = 0f;
		}
		int icf = 0;
		while (icf < 6){
			loadPact(icf);
			icf++;
		}

		mp_type[0] = -1;
		mp_type[1] = -1;
		mp_type[2] = -1;
		mp_type[3] = -1;
		mp_type[4] = -1;

		// Gives the five mana bars to the first five elements with positive max mana, in element
		// order. Example: max_mp {0,30,0,20,0,0,0,0} gives mp_type {1,3,-1,-1,-1}; bars left at -1
		// are hidden below.
		int mpt = 0;
		int i4 = 0;
		while (i4 < 8){
			mp_top[i4] = (int)max_mp[i4];
			if (mp_top[i4] > 0 && mpt < 5){
				mp_type[mpt] = i4;
				mpt++;
			}
			i4++;
		}
		
		StartCoroutine(preloadPacts(true));
		
		for (int i9 = 0; i9 < 5; i9++){
			if (mp_type[i9] == -1){
				tracker.deactivateFoeMana(i9);
			} else {
				tracker.activateFoeMana(i9, mp_type[i9]);
			}
		}
		// Regeneration runs every 0.5 s from half a second after start, which is why
		// ai_mp_regeneration adds half of mp_regen per call.
		InvokeRepeating("ai_mp_regeneration",0.5f,0.5f);
		aiTimer = Time.time;
		// The agent only computes paths; with position and rotation updates off it does not move
		// or turn the transform, and Update uses its steering target to face and animate.
		nav.updatePosition = false;
		nav.updateRotation = false;
		StartCoroutine(setDestination());
	}

	/// <summary>
	/// -1 is whatToCast's "nothing castable" result; 0–5 summon that pact, 6 and above cast hand
	/// slot idx-6.
	/// </summary>
	void castStuff(int idx){
		if (idx == -1){
			return;
		}
		if (idx < 6){
			StartCoroutine(summonCoroutine(idx));
		} else {
			castSpell(idx - 6);
		}
	}

	/// <summary>
	/// Always uses casting channel 0 and marks the right hand busy, which blocks whatToCast and the
	/// run animation until the spell is cancelled, interrupted or finished.
	/// </summary>
	void castSpell(int idx){
		animator.SetBool(an.runBool,false);
		animator.SetBool(an.attackBool,true);
		sxFX[0].switchON(hand[idx].element);
		chargeSound[0] = MasterAudio.PlaySound3DFollowTransform("chargeSpell",myTrans);//Play sound effect 6
		rightHandTaken = true;
		activeSpell[0] = idx;
		cast_timer[0] = 0;
		if (selectedTarget[0] > -1){
			// No turn for own faction's slot 1, subunit 0, the same entry the self-buff search
			// exempts from range and sight checks.
			if (selectedTarget[0] != stats.faction || selectedTarget[1] != 1 || selectedTarget[2] != 0){
				if (tracker_gui.unit[selectedTarget[0]*40+selectedTarget[1]*5+selectedTarget[2]] != null){
					tempVec = tracker_gui.unit[selectedTarget[0]*40+selectedTarget[1]*5+selectedTarget[2]].position;
					// Keeps the mage's own height in the look point so LookAt only turns it about
					// the vertical axis.
					tempVec = new Vector3(tempVec.x,myTrans.position.y,tempVec.z);
					myTrans.LookAt(tempVec);
				}
			}
		}
		StartCoroutine(spellRoutine());
	}


	/// <summary>
	/// Shows the target marker, logs the cast, waits 0.2 s, then pays either all at once or by
	/// channelling before setting up spell_script with power = spellElementPower ×
	/// elementalAffinity of the spell's element.
	/// </summary>
	IEnumerator spellRoutine(){
		if (spellMethods.spellTargeting(hand[activeSpell[0]].id) != targeting.none){
			tracker.showTarget(0,selectedTarget[0],selectedTarget[1]);
		}

		sb = new StringBuilder(stats.unit_name).Append(" is casting ").Append(spellMethods.spellName(hand[activeSpell[0]].id)).Append(".");
		tracker_gui.text(sb);
		
		yield return new WaitForSeconds(0.2f);
		// A zero effective casting time (base time or castingTimeFactor zero) pays the full cost
		// at once; a failed spendMana cancels, and the -1 check below then skips setup.
		if (hand[activeSpell[0]].casting_time * property.castingTimeFactor == 0){
			if (activeSpell[0] != -1){
				if (!spendMana(hand[activeSpell[0]].element,hand[activeSpell[0]].mp)){
					cancelSpell(activeSpell[0]);
				}
			}
			if (activeSpell[0] != -1){
				spells[0].setup(hand[activeSpell[0]].id, this, 0, tracker, hand[activeSpell[0]].mp, spellElementPower[hand[activeSpell[0]].element] * elementalAffinity[hand[activeSpell[0]].element]);
			}
		} else {
			// cast_timer is compared with mp, so it counts mana, and nothing in this loop advances
			// it. Each frame spends mp / (casting_time × factor) × deltaTime; for 30 mp over 3 s
			// that is 10 mana per second.
			while (activeSpell[0] != -1 && cast_timer[0] < hand[activeSpell[0]].mp){
				spendMana(hand[activeSpell[0]].element,hand[activeSpell[0]].mp / (hand[activeSpell[0]].casting_time * property.castingTimeFactor) * Time.deltaTime, 0);
				// Cancels once the element's pool is more than 0.5 short of the remaining cost mp
				// − cast_timer, so the channel stops before it can fail partway.
				if (activeSpell[0] != -1 && cur_mp[hand[activeSpell[0]].element] < hand[activeSpell[0]].mp - cast_timer[0] - 0.5f){
					cancelSpell(activeSpell[0]);
				}
				yield return null;
			}
			if (activeSpell[0] != -1){
				spells[0].setup(hand[activeSpell[0]].id, this, 0, tracker, hand[activeSpell[0]].mp, spellElementPower[hand[activeSpell[0]].element] * elementalAffinity[hand[activeSpell[0]].element]);
			}
		}
	}

	/// <summary>
	/// Stops the attack animation, effect and charge sound, frees channel 0 and hides its
	/// crosshair; the hand card stays, so the spell can be retried.
	/// </summary>
	public override void cancelSpell(int idx){
		animator.SetBool(an.attackBool,false);
		sxFX[0].switchOFF();
		if (chargeSound[0] != null){
			chargeSound[0].ActingVariation.Stop();
			chargeSound[0] = null;
		}
		activeSpell[0] = -1;
		rightHandTaken = false;
		tracker.hideCrosshair(0);
	}

	/// <summary>
	/// Same teardown as cancelSpell.
	/// </summary>
	public override void interruptSpell(int idx){
		animator.SetBool(an.attackBool,false);
		sxFX[0].switchOFF();
		if (chargeSound[0] != null){
			chargeSound[0].ActingVariation.Stop();
			chargeSound[0] = null;
		}
		activeSpell[0] = -1;
		rightHandTaken = false;
		tracker.hideCrosshair(0);
	}

	/// <summary>
	/// Unlike cancel and interrupt, replaces the used card through drawCard before clearing
	/// activeSpell, which restarts that slot's cooldown.
	/// </summary>
	public override void finishSpell(int idx){
		animator.SetBool(an.attackBool,false);
		sxFX[0].switchOFF();
		if (chargeSound[0] != null){
			chargeSound[0].ActingVariation.Stop();
			chargeSound[0] = null;
		}
		drawCard(activeSpell[idx]);
		activeSpell[0] = -1;
		rightHandTaken = false;
		tracker.hideCrosshair(0);
	}

	/// <summary>
	/// Returns a cast index, or -1 when silenced, busy or nothing passes its checks; entries are
	/// tried in list order, bootFirst through bootThird.
	/// </summary>
	int whatToCast(){
		if (property.silenced > 0){
			return -1;
		}
		if (rightHandTaken){
			return -1;
		}
		// Half the time each list gets one random swap into position 0 (possibly with itself), so
		// the first entry varies while the lists otherwise keep their order.
		if (Random.value > 0.5f){
			int a, b;
			if (bootFirst.Length > 1){
				b = Random.Range(0,bootFirst.Length);
				a = bootFirst[0];
				bootFirst[0] = bootFirst[b];
				bootFirst[b] = a;
			}
			if (bootSecond.Length > 1){
				b = Random.Range(0,bootSecond.Length);
				a = bootSecond[0];
				bootSecond[0] = bootSecond[b];
				bootSecond[b] = a;
			}
			if (bootThird.Length > 1){
				b = Random.Range(0,bootThird.Length);
				a = bootThird[0];
				bootThird[0] = bootThird[b];
				bootThird[b] = a;
			}
		}
		if (bootFirst.Length > 0){
			for (int i = 0; i < bootFirst.Length; i++){
				// A successful castableSpell or castablePact may have written selectedTarget,
				// which the following castStuff call relies on.
				if (bootFirst[i] < 6 ? castablePact(bootFirst[i]) : castableSpell(bootFirst[i]-6)){
					return bootFirst[i];
				}
			}
		}

		if (bootSecond.Length > 0){
			for (int i = 0; i < bootSecond.Length; i++){
				if (bootSecond[i] < 6 ? castablePact(bootSecond[i]) : castableSpell(bootSecond[i]-6)){
					return bootSecond[i];
				}
			}
		}

		if (bootThird.Length > 0){
			for (int i = 0; i < bootThird.Length; i++){
				if (bootThird[i] < 6 ? castablePact(bootThird[i]) : castableSpell(bootThird[i]-6)){
					return bootThird[i];
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Rejects empty slots, slots on cooldown and spells whose cost plus extra MP exceeds the
	/// current pool of their element, then requires a valid default target.
	/// </summary>
	bool castableSpell(int idx){
		if (hand[idx].id == spellEnum.none){
			return false;
		}
		if (CDtimer[idx] > 0){
			return false;
		}
		if (hand[idx].mp + spellMethods.spellExtraMP(hand[idx].id) > cur_mp[hand[idx].element]){
			return false;
		}
		return checkSpellTarget(spellMethods.spellDefaultTarget(_hand[idx]),spellMethods.spellRange(_hand[idx]),spellMethods.spellLoS(_hand[idx]));
	}

	/// <summary>
	/// Returns true when a target was written to selectedTarget as {faction, slot, subunit}, or for
	/// defaultTarget.none, which needs no target and leaves selectedTarget[0] at -1.
	/// </summary>
	bool checkSpellTarget(defaultTarget tgt, float range, bool los){
		selectedTarget[0] = -1;
		if (tgt == defaultTarget.none){
			return true;
		}
		// Squared once so it compares directly with sqrMagnitude; a range of 0 means no limit in
		// every case below.
		range *= range;
		switch (tgt){
			case defaultTarget.self:	//Buffing self
				// Picks the least-buffed friendly unit in slots 1–7 allowed by okToBuff; 99 is the
				// starting bound and the strict < keeps the earliest unit on ties.
				tempINT = 99;
				for (int i = 1; i < 8; i++){
					for (int j = 0; j < 5; j++){
						if (tracker_gui.unitStats[stats.faction*40+i*5+j] != null && !tracker_gui.unitStats[stats.faction*40+i*5+j].dead && !tracker_gui.unitStats[stats.faction*40+i*5+j].shroud && tracker_gui.unitStats[stats.faction*40+i*5+j].buffedness < tempINT && tracker_gui.unitStats[stats.faction*40+i*5+j].okToBuff()){
							// Slot 1 skips the range and line-of-sight checks; other slots must
							// pass both.
							if (i > 1){
								if (range != 0f && (tracker_gui.unit[stats.faction*40+i*5+j].position - myTrans.position).sqrMagnitude > range){
									continue;
								}
								// The ray is blocked by any collider in layer mask 8192 between
								// the raised target and caster points.
								if (los && Physics.Linecast(tracker_gui.unit[stats.faction*40+i*5+j].position+vHeight,myTrans.position+vHeight,8192)){
									continue;
								}
							}
							selectedTarget[0] = stats.faction;
							selectedTarget[1] = i;
							selectedTarget[2] = j;
							tempINT = tracker_gui.unitStats[stats.faction*40+i*5+j].buffedness;
						}
					}
				}
				break;
			// Ranks friendly slots 2–7 by summed current hp of their visible, buffable units in
			// range. Example: slot 2 with 40 + 30 = 70 loses to slot 3 with one unit at 80; the
			// subunit is the last qualifying one in the winning slot.
			case defaultTarget.healthiestUnit:
				tempFLOAT = 0;
				for (int i = 2; i < 8; i++){
					tempFLOAT2 = 0;
					for (int j = 0; j < 5; j++){
						if (tracker_gui.unitStats[stats.faction*40+i*5+j] != null && !tracker_gui.unitStats[stats.faction*40+i*5+j].dead && !tracker_gui.unitStats[stats.faction*40+i*5+j].shroud && tracker_gui.unitStats[stats.faction*40+i*5+j].okToBuff()){
							if (range != 0f && (tracker_gui.unit[stats.faction*40+i*5+j].position - myTrans.position).sqrMagnitude > range){
								continue;
							}
							if (!los || !Physics.Linecast(tracker_gui.unit[stats.faction*40+i*5+j].position+vHeight,myTrans.position+vHeight,8192)){
								tempFLOAT2 += tracker_gui.unitStats[stats.faction*40+i*5+j].cur_hp;
								tempINT = j;
							}
						}
					}
					if (tempFLOAT2 > tempFLOAT){
						tempFLOAT = tempFLOAT2;
						selectedTarget[0] = stats.faction;
						selectedTarget[1] = i;
						selectedTarget[2] = tempINT;
					}
				}
				break;
			// Same slot ranking as healthiestUnit, scored by summed attackStats().
			case defaultTarget.strongestUnit:
				tempFLOAT = 0;
				for (int i = 2; i < 8; i++){
					tempFLOAT2 = 0;
					for (int j = 0; j < 5; j++){
						if (tracker_gui.unitStats[stats.faction*40+i*5+j] != null && !tracker_gui.unitStats[stats.faction*40+i*5+j].dead && !tracker_gui.unitStats[stats.faction*40+i*5+j].shroud && tracker_gui.unitStats[stats.faction*40+i*5+j].okToBuff()){
							if (range != 0f && (tracker_gui.unit[stats.faction*40+i*5+j].position - myTrans.position).sqrMagnitude > range){
								continue;
							}
							if (!los || !Physics.Linecast(tracker_gui.unit[stats.faction*40+i*5+j].position+vHeight,myTrans.position+vHeight,8192)){
								tempFLOAT2 += tracker_gui.unitStats[stats.faction*40+i*5+j].attackStats();
								tempINT = j;
							}
						}
					}
					if (tempFLOAT2 > tempFLOAT){
						tempFLOAT = tempFLOAT2;
						selectedTarget[0] = stats.faction;
						selectedTarget[1] = i;
						selectedTarget[2] = tempINT;
					}
				}
				break;
			// Scores each friendly slot by total missing hp (max_hp − cur_hp), including slot 1; a
			// slot with no damage scores 0 and cannot win.
			case defaultTarget.hurtestUnit:
				tempFLOAT = 0;
				for (int i = 1; i < 8; i++){
					tempFLOAT2 = 0;
					for (int j = 0; j < 5; j++){
						if (tracker_gui.unitStats[stats.faction*40+i*5+j] != null && !tracker_gui.unitStats[stats.faction*40+i*5+j].dead && !tracker_gui.unitStats[stats.faction*40+i*5+j].shroud && tracker_gui.unitStats[stats.faction*40+i*5+j].okToBuff()){
							if (range != 0f && (tracker_gui.unit[stats.faction*40+i*5+j].position - myTrans.position).sqrMagnitude > range){
								continue;
							}
							if (!los || !Physics.Linecast(tracker_gui.unit[stats.faction*40+i*5+j].position+vHeight,myTrans.position+vHeight,8192)){
								tempFLOAT2 += tracker_gui.unitStats[stats.faction*40+i*5+j].max_hp - tracker_gui.unitStats[stats.faction*40+i*5+j].cur_hp;
								tempINT = j;
							}
						}
					}
					if (tempFLOAT2 > tempFLOAT){
						tempFLOAT = tempFLOAT2;
						selectedTarget[0] = stats.faction;
						selectedTarget[1] = i;
						selectedTarget[2] = tempINT;
					}
				}
				break;
			// Identical to hurtestUnit but starts at slot 2, leaving slot 1 out.
			case defaultTarget.hurtestUnit2:
				tempFLOAT = 0;
				for (int i = 2; i < 8; i++){
					tempFLOAT2 = 0;
					for (int j = 0; j < 5; j++){
						if (tracker_gui.unitStats[stats.faction*40+i*5+j] != null && !tracker_gui.unitStats[stats.faction*40+i*5+j].dead && !tracker_gui.unitStats[stats.faction*40+i*5+j].shroud && tracker_gui.unitStats[stats.faction*40+i*5+j].okToBuff()){
							if (range != 0f && (tracker_gui.unit[stats.faction*40+i*5+j].position - myTrans.position).sqrMagnitude > range){
								continue;
							}
							if (!los || !Physics.Linecast(tracker_gui.unit[stats.faction*40+i*5+j].position+vHeight,myTrans.position+vHeight,8192)){
								tempFLOAT2 += tracker_gui.unitStats[stats.faction*40+i*5+j].max_hp - tracker_gui.unitStats[stats.faction*40+i*5+j].cur_hp;
								tempINT = j;
							}
						}
					}
					if (tempFLOAT2 > tempFLOAT){
						tempFLOAT = tempFLOAT2;
						selectedTarget[0] = stats.faction;
						selectedTarget[1] = i;
						selectedTarget[2] = tempINT;
					}
				}
				break;
			// Same missing-hp ranking, applied to the opposing faction (1 − faction), with no
			// okToBuff check.
			case defaultTarget.hurtestFoeUnit:
				tempFLOAT = 0;
				for (int i = 2; i < 8; i++){
					tempFLOAT2 = 0;
					for (int j = 0; j < 5; j++){
						if (tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j] != null && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].dead && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].shroud){
							if (range != 0f && (tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position - myTrans.position).sqrMagnitude > range){
								continue;
							}
							if (!los || !Physics.Linecast(tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position+vHeight,myTrans.position+vHeight,8192)){
								tempFLOAT2 += tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].max_hp - tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].cur_hp;
								tempINT = j;
							}
						}
					}
					if (tempFLOAT2 > tempFLOAT){
						tempFLOAT = tempFLOAT2;
						selectedTarget[0] = 1 - stats.faction;
						selectedTarget[1] = i;
						selectedTarget[2] = tempINT;
					}
				}
				break;
			// Each foe slot is scored by its farthest in-range unit's squared distance, and the
			// slot with the largest one wins.
			case defaultTarget.furthestFoeUnit:
				tempFLOAT = 0;
				for (int i = 2; i < 8; i++){
					tempFLOAT2 = 0;
					for (int j = 0; j < 5; j++){
						// The assignment inside the condition stores the unit's squared distance
						// in tempFLOAT3 for the comparisons below.
						if (tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j] != null && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].dead && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].shroud && ((tempFLOAT3 = (tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position - myTrans.position).sqrMagnitude) <= range || range == 0f)){
							if (tempFLOAT3 > tempFLOAT2){
								if (!los || !Physics.Linecast(tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position+vHeight,myTrans.position+vHeight,8192)){
									tempFLOAT2 = tempFLOAT3;
									tempINT = j;
								}
							}
						}
					}
					if (tempFLOAT2 > tempFLOAT){
						tempFLOAT = tempFLOAT2;
						selectedTarget[0] = 1 - stats.faction;
						selectedTarget[1] = i;
						selectedTarget[2] = tempINT;
					}
				}
				break;
			// Searches foe slots 0–7 for the nearest unit. tempFLOAT starts at squared range + 1,
			// so with range 0 it is 1 and the "== 1" test accepts the first slot found. Example:
			// range 10 gives 101, and a unit at squared distance 49 is taken.
			case defaultTarget.closestFoe:
				tempFLOAT = range + 1;
				for (int i = 0; i < 8; i++){
					tempFLOAT2 = 0;
					for (int j = 0; j < 5; j++){
						if (tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j] != null && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].dead && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].shroud && ((tempFLOAT3 = (tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position - myTrans.position).sqrMagnitude) <= range || range == 0f)){
							// tempFLOAT2 of 0 means "no unit yet in this slot", so a unit at
							// distance exactly 0 can never be selected.
							if (tempFLOAT3 < tempFLOAT2 || tempFLOAT2 == 0){
								if (!los || !Physics.Linecast(tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position+vHeight,myTrans.position+vHeight,8192)){
									tempFLOAT2 = tempFLOAT3;
									tempINT = j;
								}
							}
						}
					}
					if (tempFLOAT2 > 0 && (tempFLOAT2 < tempFLOAT || tempFLOAT == 1)){
						tempFLOAT = tempFLOAT2;
						selectedTarget[0] = 1 - stats.faction;
						selectedTarget[1] = i;
						selectedTarget[2] = tempINT;
					}
				}
				break;
			// Same nearest-foe search limited to slots 2–7.
			case defaultTarget.closestFoeUnit:
				tempFLOAT = range + 1;
				for (int i = 2; i < 8; i++){
					tempFLOAT2 = 0;
					for (int j = 0; j < 5; j++){
						if (tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j] != null && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].dead && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].shroud && ((tempFLOAT3 = (tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position - myTrans.position).sqrMagnitude) <= range || range == 0f)){
							if (tempFLOAT3 < tempFLOAT2 || tempFLOAT2 == 0){
								if (!los || !Physics.Linecast(tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position+vHeight,myTrans.position+vHeight,8192)){
									tempFLOAT2 = tempFLOAT3;
									tempINT = j;
								}
							}
						}
					}
					if (tempFLOAT2 > 0 && (tempFLOAT2 < tempFLOAT || tempFLOAT == 1)){
						tempFLOAT = tempFLOAT2;
						selectedTarget[0] = 1 - stats.faction;
						selectedTarget[1] = i;
						selectedTarget[2] = tempINT;
					}
				}
				break;
			// Same nearest-foe search over slots 1–7, leaving slot 0 out.
			case defaultTarget.closestFoeNotTower:
				tempFLOAT = range + 1;
				for (int i = 1; i < 8; i++){
					tempFLOAT2 = 0;
					for (int j = 0; j < 5; j++){
						if (tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j] != null && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].dead && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].shroud && ((tempFLOAT3 = (tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position - myTrans.position).sqrMagnitude) <= range || range == 0f)){
							if (tempFLOAT3 < tempFLOAT2 || tempFLOAT2 == 0){
								if (!los || !Physics.Linecast(tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position+vHeight,myTrans.position+vHeight,8192)){
									tempFLOAT2 = tempFLOAT3;
									tempINT = j;
								}
							}
						}
					}
					if (tempFLOAT2 > 0 && (tempFLOAT2 < tempFLOAT || tempFLOAT == 1)){
						tempFLOAT = tempFLOAT2;
						selectedTarget[0] = 1 - stats.faction;
						selectedTarget[1] = i;
						selectedTarget[2] = tempINT;
					}
				}
				break;
			// Ranks foe slots 2–7 by summed attackStats() of visible units in range.
			case defaultTarget.strongestFoeUnit:
				tempFLOAT = 0;
				for (int i = 2; i < 8; i++){
					tempFLOAT2 = 0;
					for (int j = 0; j < 5; j++){
						if (tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j] != null && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].dead && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].shroud){
							if (range != 0f && (tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position - myTrans.position).sqrMagnitude > range){
								continue;
							}
							if (!los || !Physics.Linecast(tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position+vHeight,myTrans.position+vHeight,8192)){
								tempFLOAT2 += tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].attackStats();
								tempINT = j;
							}
						}
					}
					if (tempFLOAT2 > tempFLOAT){
						tempFLOAT = tempFLOAT2;
						selectedTarget[0] = 1 - stats.faction;
						selectedTarget[1] = i;
						selectedTarget[2] = tempINT;
					}
				}
				break;
			// Picks the single most buffed foe in slots 1–7; starting at 0 with a strict > means a
			// foe with buffedness 0 is never chosen.
			case defaultTarget.buffedFoe:
				tempINT = 0;
				for (int i = 1; i < 8; i++){
					for (int j = 0; j < 5; j++){
						if (tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j] != null && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].dead && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].shroud && tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].buffedness > tempINT){
							if (range != 0f && (tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position - myTrans.position).sqrMagnitude > range){
								continue;
							}
							if (!los || !Physics.Linecast(tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position+vHeight,myTrans.position+vHeight,8192)){
								selectedTarget[0] = 1 - stats.faction;
								selectedTarget[1] = i;
								selectedTarget[2] = j;
								tempINT = tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].buffedness;
							}
						}
					}
				}
				break;
			// The break leaves only the inner loop, so a later slot with a cloaked foe replaces
			// the pick; the result is the first match in the highest matching slot.
			case defaultTarget.invisFoeUnit:
				for (int i = 2; i < 8; i++){
					for (int j = 0; j < 5; j++){
						if (tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j] != null && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].dead && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].shroud && tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].cloaked){
							if (range != 0f && (tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position - myTrans.position).sqrMagnitude > range){
								continue;
							}
							if (!los || !Physics.Linecast(tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position+vHeight,myTrans.position+vHeight,8192)){
								selectedTarget[0] = 1 - stats.faction;
								selectedTarget[1] = i;
								selectedTarget[2] = j;
								break;
							}
						}
					}
				}
				break;
			// Strongest-slot ranking that ignores flying foes.
			case defaultTarget.strongestFoeUnitNotFlyer:
				tempFLOAT = 0;
				for (int i = 2; i < 8; i++){
					tempFLOAT2 = 0;
					for (int j = 0; j < 5; j++){
						if (tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j] != null && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].dead && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].shroud && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].fly){
							if (range != 0f && (tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position - myTrans.position).sqrMagnitude > range){
								continue;
							}
							if (!los || !Physics.Linecast(tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position+vHeight,myTrans.position+vHeight,8192)){
								tempFLOAT2 += tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].attackStats();
								tempINT = j;
							}
						}
					}
					if (tempFLOAT2 > tempFLOAT){
						tempFLOAT = tempFLOAT2;
						selectedTarget[0] = 1 - stats.faction;
						selectedTarget[1] = i;
						selectedTarget[2] = tempINT;
					}
				}
				break;
			// Strongest-slot ranking over outsider foes only; the two cases after it do the same
			// for folk and beast.
			case defaultTarget.strongestFoeUnitOutsider:
				tempFLOAT = 0;
				for (int i = 2; i < 8; i++){
					tempFLOAT2 = 0;
					for (int j = 0; j < 5; j++){
						if (tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j] != null && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].dead && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].shroud && tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].creatureType == creature_type.outsider){
							if (range != 0f && (tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position - myTrans.position).sqrMagnitude > range){
								continue;
							}
							if (!los || !Physics.Linecast(tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position+vHeight,myTrans.position+vHeight,8192)){
								tempFLOAT2 += tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].attackStats();
								tempINT = j;
							}
						}
					}
					if (tempFLOAT2 > tempFLOAT){
						tempFLOAT = tempFLOAT2;
						selectedTarget[0] = 1 - stats.faction;
						selectedTarget[1] = i;
						selectedTarget[2] = tempINT;
					}
				}
				break;
			case defaultTarget.strongestFoeUnitFolk:
				tempFLOAT = 0;
				for (int i = 2; i < 8; i++){
					tempFLOAT2 = 0;
					for (int j = 0; j < 5; j++){
						if (tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j] != null && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].dead && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].shroud && tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].creatureType == creature_type.folk){
							if (range != 0f && (tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position - myTrans.position).sqrMagnitude > range){
								continue;
							}
							if (!los || !Physics.Linecast(tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position+vHeight,myTrans.position+vHeight,8192)){
								tempFLOAT2 += tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].attackStats();
								tempINT = j;
							}
						}
					}
					if (tempFLOAT2 > tempFLOAT){
						tempFLOAT = tempFLOAT2;
						selectedTarget[0] = 1 - stats.faction;
						selectedTarget[1] = i;
						selectedTarget[2] = tempINT;
					}
				}
				break;
			case defaultTarget.strongestFoeUnitBeast:
				tempFLOAT = 0;
				for (int i = 2; i < 8; i++){
					tempFLOAT2 = 0;
					for (int j = 0; j < 5; j++){
						if (tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j] != null && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].dead && !tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].shroud && tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].creatureType == creature_type.beast){
							if (range != 0f && (tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position - myTrans.position).sqrMagnitude > range){
								continue;
							}
							if (!los || !Physics.Linecast(tracker_gui.unit[(1 - stats.faction)*40+i*5+j].position+vHeight,myTrans.position+vHeight,8192)){
								tempFLOAT2 += tracker_gui.unitStats[(1 - stats.faction)*40+i*5+j].attackStats();
								tempINT = j;
							}
						}
					}
					if (tempFLOAT2 > tempFLOAT){
						tempFLOAT = tempFLOAT2;
						selectedTarget[0] = 1 - stats.faction;
						selectedTarget[1] = i;
						selectedTarget[2] = tempINT;
					}
				}
				break;
			// Takes foe slot 0 subunit 0 if alive and unshrouded, else slot 1 subunit 0; range and
			// line of sight are not checked here.
			case defaultTarget.foeTowerMage:
				if (tracker_gui.unitStats[(1 - stats.faction)*40] != null && !tracker_gui.unitStats[(1 - stats.faction)*40].dead && !tracker_gui.unitStats[(1 - stats.faction)*40].shroud){
					selectedTarget[0] = 1 - stats.faction;
					selectedTarget[1] = 0;
					selectedTarget[2] = 0;
				} else if (tracker_gui.unitStats[(1 - stats.faction)*40+5] != null && !tracker_gui.unitStats[(1 - stats.faction)*40+5].dead && !tracker_gui.unitStats[(1 - stats.faction)*40+5].shroud){
					selectedTarget[0] = 1 - stats.faction;
					selectedTarget[1] = 1;
					selectedTarget[2] = 0;
				} 
				break;
		}
		if (selectedTarget[0] > -1){
			return true;
		}
		return false;
	}

	bool castablePact(int idx){ //Check to see if AI can afford to preload this pact, otherwise don't do it

		// An element of -1 marks the pact as unavailable; summonCoroutine sets it while summoning.
		if (army[idx].element == -1){
			return false;
		}
		if (getPactMP(idx) > cur_mp[army[idx].element]){
			return false;
		}
		// The summon marker at index 5 is the first one every summon uses, so nothing starts while
		// it is not ready.
		if (!tracker.summonLights[5].ready){
			return false;
		}
		return meetPactPrereq(idx);
	}

	/// <summary>
	/// Extra conditions per pact type; any other pact passes.
	/// </summary>
	public override bool meetPactPrereq(int idx){
		// Militia needs at least 20 maximum mana in element 4.
		if (_army[idx] == pactEnum.militia && max_mp[4] < 20f){
			return false;
		}
		if (_army[idx] == pactEnum.cultist){
			// Looks only in faction 1's slots 1–7, whatever this mage's faction, for a living
			// cultistL unit.
			int i = 1;
			for (int j = 1; j < 8; j++){
				if (tracker_gui.unit_summoned[i*8+j]){
					for (int k = 0; k < 5; k++){
						if (tracker_gui.unitStats[i*40+j*5+k] != null && !tracker_gui.unitStats[i*40+j*5+k].dead && tracker_gui.unitStats[i*40+j*5+k].id == pactEnum.cultistL){
							return true;
						}
					}
				}
			}
			return false;
		}
		// Clone pacts need a foe to copy; the search ignores range and sight, and the target it
		// stores is read by summonCoroutine.
		if (_army[idx] == pactEnum.cloneIllus || _army[idx] == pactEnum.clone3){
			return checkSpellTarget(defaultTarget.strongestFoeUnit,0f,false);
		}
		if (_army[idx] == pactEnum.clone1){
			return checkSpellTarget(defaultTarget.strongestFoeUnitFolk,0f,false);
		}
		if (_army[idx] == pactEnum.clone2){
			return checkSpellTarget(defaultTarget.strongestFoeUnitBeast,0f,false);
		}
		return true;
	}

	/// <summary>
	/// Pays for the pact, places up to three summon markers around the mage, and after 2.75 s
	/// registers the summon in slot idx+2.
	/// </summary>
	public override IEnumerator summonCoroutine(int idx){
		sb = new StringBuilder(stats.unit_name).Append(" is summoning: ").Append(army[idx].name).Append("...");
		tracker_gui.text(sb);
		// A pact with zero subunits takes the pactDb entry matching subunit 0 of the selected
		// target's slot, then preloads that many units; this needs selectedTarget from
		// meetPactPrereq.
		if (army[idx].subunits == 0){		//Assogg's second pact changes pact subunits when selecting a preferential target
			army[idx] = pactDb.id[(int)tracker_gui.unitStats[selectedTarget[0] * 40 + selectedTarget[1] * 5].id];
			for (int i = 0; i < army[idx].subunits; i++){
				GOM.unitPreload(army[idx].prefab,(int)_army[idx],stats.faction,idx+2,i,false);
			}
		}
		if (army[idx].prefab.Length > 0 && army[idx].subunits > 0){
			if (!spendMana(army[idx].element,getPactMP(idx))){
				yield break;
			}
			int ele = army[idx].element;
			// Marking the element -1 makes castablePact refuse this pact while it is summoning;
			// the saved ele still supplies the power factor.
			army[idx].element = -1;
			yield return null;
			// Marker layouts: one unit uses offset (3,0); two use (3,2) and (3,-2); three use
			// (4,0), (3,2) and (3,-2), on markers 5, 4 and 3, with a frame between each.
			if (army[idx].subunits == 1){
				tracker.summonLights[5].move(summonPos(3f,0f));
				tracker.summonLights[5].setup(army[idx].prefab,elementalAffinity[ele] * pactElementPower[ele],stats.faction,idx+2,0);
			} else if (army[idx].subunits == 2){
				tracker.summonLights[5].move(summonPos(3f,2f));
				tracker.summonLights[5].setup(army[idx].prefab,elementalAffinity[ele] * pactElementPower[ele],stats.faction,idx+2,0);
				yield return null;
				tracker.summonLights[4].move(summonPos(3f,-2f));
				tracker.summonLights[4].setup(army[idx].prefab,elementalAffinity[ele] * pactElementPower[ele],stats.faction,idx+2,1);
			} else if (army[idx].subunits == 3){
				tracker.summonLights[5].move(summonPos(4f,0f));
				tracker.summonLights[5].setup(army[idx].prefab,elementalAffinity[ele] * pactElementPower[ele],stats.faction,idx+2,0);
				yield return null;
				tracker.summonLights[4].move(summonPos(3f,2f));
				tracker.summonLights[4].setup(army[idx].prefab,elementalAffinity[ele] * pactElementPower[ele],stats.faction,idx+2,1);
				yield return null;
				tracker.summonLights[3].move(summonPos(3f,-2f));
				tracker.summonLights[3].setup(army[idx].prefab,elementalAffinity[ele] * pactElementPower[ele],stats.faction,idx+2,2);
			}
			yield return new WaitForSeconds(2.75f);
			tracker.newSummon(stats.faction, idx + 2);
		}
	}

	/// <summary>
	/// Chooses a cast every 3–7 s (random), animates walking toward the agent's steering point
	/// unless the right hand is busy, and advances charging each frame through chargeSpell.
	/// </summary>
	protected override void Update(){
		if (Time.time > aiTimer){
			aiTimer = Time.time + Random.Range(3f,7f);
			castStuff(whatToCast());
		}

		if (!rightHandTaken){
			// The steering point is cached, so the mage keeps heading to the last one after the
			// agent loses its path.
			if (nav.hasPath){
				lastGoodDestination = nav.steeringTarget;
			}
			if (lastGoodDestination != Vector3.zero){
				// Runs only while more than 1 unit away (squared distance over 1), turning about
				// the vertical axis only.
				if ((myTrans.position - lastGoodDestination).sqrMagnitude > 1f){
					animator.SetBool(an.runBool,true);
					tempVec = new Vector3(lastGoodDestination.x,myTrans.position.y,lastGoodDestination.z);
					myTrans.LookAt(tempVec);
				} else {
					animator.SetBool(an.runBool,false);
				}
			} else {
				animator.SetBool(an.runBool,false);
			}
		} else {
			animator.SetBool(an.runBool,false);
		}
		chargeSpell();
	}

	/// <summary>
	/// Called every 0.5 s. Each element with positive max mana gains half its mp_regen, so mp_regen
	/// is per second: a regen of 4 adds 2 per call, clamped to [0, max]. Elements with max ≤ 0 are
	/// forced to 0.
	/// </summary>
	void ai_mp_regeneration(){
		// While manaHosed is positive no regeneration happens, but the bars below still refresh.
		if (manaAdjustment.manaHosed <= 0){
			for (int i = 0; i < 8; i++){
				if (max_mp[i] <= 0){
					cur_mp[i] = 0;
				} else {
					if (mp_regen[i] != 0){
						cur_mp[i] = Mathf.Clamp(cur_mp[i] + mp_regen[i]*0.5f,0f,max_mp[i]);
					}
				}
			}
		}
		for (int j = 0; j < 5; j++){
			if (mp_type[j] != -1){
				// Each active bar shows the fraction current / max of its mapped element.
				tracker.foeManaSprite[j].setValue(cur_mp[mp_type[j]]/max_mp[mp_type[j]]);
			}
		}
	}

	/// <summary>
	/// Copies the spell id from _hand into the hand slot and fills in its element, casting time and
	/// cost; an empty id returns early and leaves the other fields unchanged.
	/// </summary>
	public override void drawCard(int handSlot){
		hand[handSlot].id = _hand[handSlot];
		if (hand[handSlot].id == spellEnum.none){
			return;
		}

		hand[handSlot].element = spellMethods.spellElement(hand[handSlot].id);
		hand[handSlot].casting_time = spellMethods.spellCastingTime(hand[handSlot].id);
		// The cost includes additionalManaCost as it is at draw time, so later changes only affect
		// cards drawn afterwards.
		hand[handSlot].mp = spellMethods.spellMP(hand[handSlot].id)+manaAdjustment.additionalManaCost;
		hand[handSlot].cooldown = 20 + property.drawCardTimerAdd;
		// castableSpell refuses the slot while CDtimer is above 0; this sets it to 20 plus
		// drawCardTimerAdd.
		CDtimer[handSlot] = 20 + property.drawCardTimerAdd;
		drawTime[handSlot] = Time.time;
	}
}
