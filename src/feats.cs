/*
 * Defines each feat's effect, display text, price and unlock rule as extension methods on
 * featEnum, each built as a switch on the feat value. Effects take two paths: applyWorld changes
 * reward multipliers on the static saveData, and apply changes one spellcasting_script, mostly by
 * adding to its boost, discount and property fields. The shop methods work together: featCostText
 * joins featGoldCost and featPointCost, and featCanLearn reads saveData.playerLevel,
 * saveData.skills and saveData.feat to gate purchases in the terms that featPrerequisiteText
 * spells out. Most effects add to or multiply existing values, so applying the same feat twice
 * counts its bonus twice.
 */
using UnityEngine;
using System;
using System.Linq;

/// <summary>
/// The class holds no fields. All state it reads or changes lives in saveData or in the target
/// script passed to apply, so every result depends on those at call time.
/// </summary>
public static class feats {

    /// <summary>
    /// Adds a feat's out-of-battle reward bonus to saveData. Only the gold and quicksilver feats
    /// have cases here, and every other feat passes through unchanged. Each call adds again, so it
    /// has to run once per owned feat: owning goldFeat and goldFeat2 raises coinMultiplier by 0.4
    /// in total, for example from 1.0 to 1.4.
    /// </summary>
    public static void applyWorld(this featEnum feat) {
        switch (feat) {
            case featEnum.goldFeat:
                saveData.coinMultiplier += .2f;
                break;
            // goldFeat2 adds the same 0.2 on top of goldFeat rather than replacing it. Its Gold
            // mana grant is handled separately in apply.
            case featEnum.goldFeat2:
                saveData.coinMultiplier += .2f;
                break;
            // The quicksilver pair mirrors the gold pair on xpMultiplier, with two separate +0.2
            // steps that reach +0.4 when both are owned.
            case featEnum.quicksilverFeat:
                saveData.xpMultiplier += .2f;
                break;
            case featEnum.quicksilverFeat2:
                saveData.xpMultiplier += .2f;
                break;
        }
    }

    /// <summary>
    /// Applies one feat's in-battle effect to the given caster. When it is called once per owned
    /// feat, additive cases sum, multiplicative cases compound, and flag cases only set true, so a
    /// repeated flag changes nothing. Feats with no case here, such as goldFeat, quicksilverFeat
    /// and the dummySkill values, reach the empty default. Several master-tier cases start
    /// target.addMana through StartCoroutine, so target must be able to run Unity coroutines when
    /// this is called.
    /// </summary>
    public static void apply(this featEnum feat, spellcasting_script target) {
        switch (feat) {
            // summonerTraining and nukerTraining each add 0.3 to a single boost multiplier.
            // wizardTraining instead adds 0.1 to both.
            case featEnum.summonerTraining:
                target.pactBoostMultiplier += 0.3f;
                break;
            case featEnum.nukerTraining:
                target.spellBoostMultiplier += 0.3f;
                break;
            case featEnum.wizardTraining:
                target.pactBoostMultiplier += 0.1f;
                target.spellBoostMultiplier += 0.1f;
                break;
            // The elite guard and shock trooper tiers each add one to a counter in summonBonus, so
            // owning both tiers leaves that counter 2 above its start.
            case featEnum.eGuard:
                target.summonBonus.eliteGuard += 1;
                break;
            case featEnum.eGuard2:
                target.summonBonus.eliteGuard += 1;
                break;
            case featEnum.sTrooper:
                target.summonBonus.shockTrooper += 1;
                break;
            case featEnum.sTrooper2:
                target.summonBonus.shockTrooper += 1;
                break;
            // bloodsucker and cavalry are flags. Once this method sets them true, nothing in it
            // clears them.
            case featEnum.bloodsucker:
                target.summonBonus.bloodsucker = true;
                break;
            // Each tirelessArmy tier raises pactBoostMaxUse by 1, so both tiers give 2 extra uses.
            case featEnum.tirelessArmy:
                target.pactBoostMaxUse += 1;
                break;
            case featEnum.tirelessArmy2:
                target.pactBoostMaxUse += 1;
                break;
            // The enduringRenewal tiers only count up summonBonus.enduringRenewal. The respawn
            // times quoted in featDescription are not computed anywhere in this method.
            case featEnum.enduringRenewal:
                target.summonBonus.enduringRenewal += 1;
                break;
            case featEnum.enduringRenewal2:
                target.summonBonus.enduringRenewal += 1;
                break;
            case featEnum.cavalry:
                target.summonBonus.cavalry = true;
                break;
            case featEnum.worship:
                target.stats.worship = true;
                break;
            // The friendship and enlightenment tiers increase integer discount counters in
            // manaAdjustment by one per tier, for pacts and for spells respectively.
            case featEnum.friendship:
                target.manaAdjustment.pactDiscount += 1;
                break;
            case featEnum.friendship2:
                target.manaAdjustment.pactDiscount += 1;
                break;
            // The loyalty tiers add to charmProof: it rises by 1 with loyalty and by 2 once
            // loyalty2 is also applied.
            case featEnum.loyalty:
                target.summonBonus.charmProof += 1;
                break;
            case featEnum.loyalty2:
                target.summonBonus.charmProof += 1;
                break;
            case featEnum.enlightenment:
                target.manaAdjustment.spellDiscount += 1;
                break;
            case featEnum.enlightenment2:
                target.manaAdjustment.spellDiscount += 1;
                break;
            // Each overload tier adds 0.35, so both together raise spellBoostMultiplier by 0.7.
            // Together with nukerTraining, the total added is 1.0.
            case featEnum.overload:
                target.spellBoostMultiplier += .35f;
                break;
            case featEnum.overload2:
                target.spellBoostMultiplier += .35f;
                break;
            case featEnum.dualcasting:
                target.property.dualCasting = true;
                break;
            // Each cascade tier adds 0.1 to cascadeBonus, reaching 0.2 with both tiers, which
            // matches the wording of the second tier.
            case featEnum.cascade:
                target.property.cascadeBonus += .1f;
                break;
            case featEnum.cascade2:
                target.property.cascadeBonus += .1f;
                break;
            // quickenedSpell multiplies rather than adds, halving whatever castingTimeFactor
            // holds. Applying it twice would quarter the value, for example 1.0 to 0.25.
            case featEnum.quickenedSpell:
                target.property.castingTimeFactor *= 0.5f;
                break;
            case featEnum.lunaticDawn:
                target.property.lunaticDawn = true;
                break;
            // property.retrace counts tiers, going to 1 with retrace and to 2 with retrace2.
            case featEnum.retrace:
                target.property.retrace += 1;
                break;
            case featEnum.retrace2:
                target.property.retrace += 1;
                break;
            // Each twincast tier adds 0.3 to twincastChance, so both together add 0.6 to the
            // starting value.
            case featEnum.twincast:
                target.property.twincastChance += .3f;
                break;
            case featEnum.twincast2:
                target.property.twincastChance += .3f;
                break;
            // Each battleCaster tier subtracts 10 from slot 2 of featCooldown, 20 in total with
            // both. speedCharging does the same on slot 0 with 5 per tier. Nothing in this method
            // clamps the result.
            case featEnum.battleCaster:
                target.featCooldown[2] -= 10f;
                break;
            case featEnum.battleCaster2:
                target.featCooldown[2] -= 10f;
                break;
            // portal calls target.enablePortal instead of setting a field, so whatever setup that
            // method does happens at the moment this feat is applied.
            case featEnum.portal:
                target.enablePortal();
                break;
            // healingCircle, oneForAll and the superCharging tiers are plain flags on
            // target.property. superCharging2 sets its own howlingMine2 flag rather than building
            // on howlingMine1, so both are true only when both feats are applied.
            case featEnum.healingCircle:
                target.property.circleHealSelf = true;
                break;
            // Each manaMine tier adds 0.3 to cirManaRate, 0.6 with both.
            case featEnum.manaMine:
                target.manaAdjustment.cirManaRate += .3f;
                break;
            case featEnum.manaMine2:
                target.manaAdjustment.cirManaRate += .3f;
                break;
            case featEnum.superCharging:
                target.property.howlingMine1 = true;
                break;
            case featEnum.superCharging2:
                target.property.howlingMine2 = true;
                break;
            case featEnum.oneForAll:
                target.property.circleHealUnit = true;
                break;
            case featEnum.speedCharging:
                target.featCooldown[0] -= 5f;
                break;
            case featEnum.speedCharging2:
                target.featCooldown[0] -= 5f;
                break;
            // circleMastery scales the first 8 entries of maxPerStelae and regenPerStelae by 1.2,
            // so both arrays need at least 8 elements or the indexing throws. The two tiers
            // compound: 1.2 × 1.2 = 1.44, so a maxPerStelae entry of 10 becomes 14.4.
            case featEnum.circleMastery:
                for (int i = 0; i < 8; i++) {
                    target.maxPerStelae[i] *= 1.2f;
                    target.regenPerStelae[i] *= 1.2f;
                }
                break;
            case featEnum.circleMastery2:
                for (int i = 0; i < 8; i++) {
                    target.maxPerStelae[i] *= 1.2f;
                    target.regenPerStelae[i] *= 1.2f;
                }
                break;
            // Each radiate tier adds 1 to cirRadAdd, and each leyLine tier adds 15 to cirDistance.
            // Both tiers together give +2 and +30.
            case featEnum.radiate:
                target.property.cirRadAdd += 1f;
                break;
            case featEnum.radiate2:
                target.property.cirRadAdd += 1f;
                break;
            case featEnum.leyLine:
                target.property.cirDistance += 15f;
                break;
            case featEnum.leyLine2:
                target.property.cirDistance += 15f;
                break;

            // The elemental expert and master feats start here. Each master case repeats or
            // extends its expert bonus and then starts addMana with that element's saveData.skills
            // index from featCanLearn: 0 fire, 1 water, 2 air, 3 earth, 4 gold, 5 wood, 6 aether,
            // 7 quicksilver.
            case featEnum.fireFeat:
                target.property.saveDifficulty += 1;
                break;
            // fireFeat2 adds another 1 to saveDifficulty, so both tiers raise it by 2 in total.
            case featEnum.fireFeat2:
                target.property.saveDifficulty += 1;
                // addMana runs as a coroutine, so any part of it after a yield finishes after
                // apply has already returned.
                target.StartCoroutine(target.addMana(0));
                break;
            // waterFeat and waterFeat2 set different flags. waterFeat2 sets spellHealUnit but not
            // spellHealSelf, which comes only from waterFeat.
            case featEnum.waterFeat:
                target.property.spellHealSelf = true;
                break;
            case featEnum.waterFeat2:
                target.property.spellHealUnit = true;
                target.StartCoroutine(target.addMana(1));
                break;
            // airFeat and airFeat2 each call changeSpeed(0.5f), so owning both calls it twice. How
            // the two calls combine is decided inside changeSpeed.
            case featEnum.airFeat:
                target.stats.changeSpeed(0.5f);

                break;
            case featEnum.airFeat2:
                // airFeat2 resizes the character controller. A center of 1.3 and a height of 2.6
                // put the capsule bottom at 1.3 − 2.6/2 = 0, so the capsule spans from the pivot
                // up to 2.6. resetHpBarPos is called only after the resize.
                target.stats.cc.center = new Vector3(0, 1.3f, 0);
                target.stats.cc.height = 2.6f;
                target.stats.resetHpBarPos();

                // The animator's "flight" float is set to 1 together with the fly flag, so the
                // animation state and the stats flag change in the same step.
                target.stats.anim.SetFloat("flight", 1f);
                target.stats.fly = true;
                target.stats.changeSpeed(0.5f);
                target.StartCoroutine(target.addMana(2));
                break;
            // The earth tiers add to dmgResist[0]: 0.5 from earthFeat and 0.3 from earthFeat2, 0.8
            // with both.
            case featEnum.earthFeat:
                target.stats.dmgResist[0] += 0.5f;
                break;
            case featEnum.earthFeat2:
                target.stats.dmgResist[0] += 0.3f;
                target.StartCoroutine(target.addMana(3));
                break;
            // goldFeat2 appears in apply only for its Gold mana grant. Its coin bonus comes from
            // applyWorld, so this feat has effects in both methods.
            case featEnum.goldFeat2:
                target.StartCoroutine(target.addMana(4));
                break;
            // Each wood tier calls addFollower with a wolf, so owning both tiers adds two
            // followers.
            case featEnum.woodFeat:
                target.addFollower(pactEnum.wolf);
                break;
            case featEnum.woodFeat2:
                target.addFollower(pactEnum.wolf);
                target.StartCoroutine(target.addMana(5));
                break;
            // The aether tiers add to dmgResist indices 0 through 4, which includes index 0 that
            // the earth tiers also raise. With all four earth and aether feats, dmgResist[0] gains
            // 0.5 + 0.3 + 0.3 + 0.2 = 1.3. dmgResist must hold at least 5 entries.
            case featEnum.etherFeat:
                for (int i = 0; i < 5; i++)
                    target.stats.dmgResist[i] += 0.3f;
                break;
            case featEnum.etherFeat2:
                for (int i = 0; i < 5; i++)
                    target.stats.dmgResist[i] += 0.2f;
                target.StartCoroutine(target.addMana(6));
                break;
            // quicksilverFeat2 only grants mana here. Its XP bonus is added in applyWorld.
            case featEnum.quicksilverFeat2:
                target.StartCoroutine(target.addMana(7));
                break;
            // kaderachFeat doubles the same 8 entries that circleMastery scales. Since both use
            // multiplication, order does not matter: both circleMastery tiers plus this feat give
            // 1.2 × 1.2 × 2 = 2.88.
            case featEnum.kaderachFeat:
                for (int i = 0; i < 8; i++) {
                    target.maxPerStelae[i] *= 2f;
                    target.regenPerStelae[i] *= 2f;
                }
                break;
            // zentusiFeat raises every one of the 8 elementalAffinity entries to the largest among
            // them. num starts at 0, so if every entry is 0 or below, they all become 0. For
            // example, [3, 7, 2, 0, 0, 0, 0, 0] becomes eight 7s.
            case featEnum.zentusiFeat:
                // In C#, a variable declared in one switch section is scoped to the whole switch
                // block, so no other case in this switch can declare its own num.
                float num = 0f;
                for (int i = 0; i < 8; i++) {
                    if (target.elementalAffinity[i] > num) {
                        num = target.elementalAffinity[i];
                    }
                }
                for (int i = 0; i < 8; i++) {
                    target.elementalAffinity[i] = num;
                }
                break;
            // mizrakFeat adds a lichBuff component and hands target to its setup, but only when
            // GOM.multiplayer is false or GOM.playerFaction is 0. Otherwise the feat does nothing
            // here. Each qualifying call adds another component.
            case featEnum.mizrakFeat:
                if (!GOM.multiplayer || GOM.playerFaction == 0) {
                    target.gameObject.AddComponent<lichBuff>().setup(target);
                }
                break;
            // dudorsaFeat's only effect in this method is setting stats.cloaked to true.
            case featEnum.dudorsaFeat:
                target.stats.cloaked = true;
                target.stats.cloaked = true;
                break;
            // Feats that have no in-battle effect end here without touching target.
            default:
                break;

        }
    }

    /// <summary>
    /// Returns the shop description for a feat, or string.Empty for feats without a case. The text
    /// is written out per feat rather than derived from the numbers apply uses, so changing an
    /// effect means editing both places.
    /// </summary>
    public static string featDescription(this featEnum feat) {
        switch (feat) {
            case featEnum.summonerTraining:
                return "Summon Boost +30% power";
            case featEnum.nukerTraining:
                return "Spell Boost +30% power";
            case featEnum.wizardTraining:
                return "Summon Boost +10% power, Spell Boost +10% power";
            case featEnum.eGuard:
                return "Boosted defender unit gets +1 attack and +2 health";
            case featEnum.eGuard2:
                return "Boosted defender unit gets another +1 attack and +2 health";
            case featEnum.sTrooper:
                return "Boosted attacker unit gets +2 attack and +1 health";
            case featEnum.sTrooper2:
                return "Boosted attacker unit gets another +2 attack and +1 health";
            case featEnum.bloodsucker:
                return "Units gain 20% life steal";
            case featEnum.tirelessArmy:
                return "Summon Boost lasts for 2 summons";
            case featEnum.tirelessArmy2:
                return "Summon Boost lasts for 3 summons";
            case featEnum.enduringRenewal:
                return "Unit respawn time reduced to 40 seconds";
            case featEnum.enduringRenewal2:
                return "Unit respawn time reduced to 20 seconds";
            case featEnum.cavalry:
                return "Boosted units gain +50% speed";
            case featEnum.worship:
                return "As long as you have at least one unit surviving, you cannot die";
            case featEnum.friendship:
                return "-15% unit mana cost";
            case featEnum.friendship2:
                return "Additional -15% unit mana cost";
            case featEnum.loyalty:
                return "Units gain 50% resistance to charm and berserk effect";
            case featEnum.loyalty2:
                return "Units are immune to charm and berserk effect";
            case featEnum.enlightenment:
                return "-15% spell mana cost";
            case featEnum.enlightenment2:
                return "Additional -15% spell mana cost";
            case featEnum.overload:
                return "Boosted spell gains +35% power";
            case featEnum.overload2:
                return "Boosted spell gains another +35% power";
            case featEnum.dualcasting:
                return "Enable dual-casting";
            case featEnum.cascade:
                return "For each spell you cast, you gain +10% spell power for 20 seconds";
            case featEnum.cascade2:
                return "Cascade improved to +20% power per spell";
            case featEnum.quickenedSpell:
                return "-50% spell casting time";
            case featEnum.lunaticDawn:
                return "Spells can be cast with mana of any element";
            case featEnum.retrace:
                return "The first time your deck run out of spell, shuffle your used spells back into the deck";
            case featEnum.retrace2:
                return "The second time your deck run out of spell, shuffle your used spells back into the deck";
            case featEnum.twincast:
                return "30% chance to Twincast: copy your boosted spell at no extra mana cost";
            case featEnum.twincast2:
                return "60% chance to Twincast";
            case featEnum.battleCaster:
                return "Spell Boost cooldown time reduced to 30 seconds";
            case featEnum.battleCaster2:
                return "Spell Boost cooldown time reduced to 20 seconds";
            case featEnum.portal:
                return "You can teleport between Mana Circles by tapping on mana globes";
            case featEnum.healingCircle:
                return "For each Mana Circle you make, you and your tower gain 2 life.";
            case featEnum.manaMine:
                return "+30% mana regen when standing on a Mana Circle";
            case featEnum.manaMine2:
                return "Additional +30% mana regen when standing on a Mana Circle";
            case featEnum.superCharging:
                return "Spells charge 50% faster when standing on a Mana Circle";
            case featEnum.superCharging2:
                return "Charge all spells at once when standing on a Mana Circle";
            case featEnum.oneForAll:
                return "For each Mana Circle you make, your units heal 2 life.";
            case featEnum.speedCharging:
                return "Mana Circle cooldown time reduced to 15 seconds";
            case featEnum.speedCharging2:
                return "Mana Circle cooldown time reduced to 10 seconds";
            case featEnum.circleMastery:
                return "+20% mana per Mana Circle";
            case featEnum.circleMastery2:
                return "Additional +20% mana per Mana Circle";
            case featEnum.radiate:
                return "+1 meter Mana Circle Boost radius";
            case featEnum.radiate2:
                return "Additional +1 meter Mana Circle Boost radius";
            case featEnum.leyLine:
                return "Mana Circles can be placed 15m further apart";
            case featEnum.leyLine2:
                return "Mana Circles can be placed another 15m further apart";
            case featEnum.fireFeat:
                return "Spells become 100% harder to resist";
            case featEnum.fireFeat2:
                return "Spells become 200% harder to resist, Extra Fire mana";
            case featEnum.waterFeat:
                return "Each spells heal you by 1 life";
            case featEnum.waterFeat2:
                return "Each spells heal your unit by 1 life, Extra Water mana";
            case featEnum.airFeat:
                return "+50% movement speed";
            case featEnum.airFeat2:
                return "You can fly, Extra Air mana";
            case featEnum.earthFeat:
                return "+50% physical damage resistance";
            case featEnum.earthFeat2:
                return "Additional +30%  physical damange resistance, Extra Earth mana";
            case featEnum.goldFeat:
                return "+20% coins from  quests and battles";
            case featEnum.goldFeat2:
                return "Additional +20% coins,  Extra Gold mana";
            case featEnum.woodFeat:
                return "You gain a pet wolf";
            case featEnum.woodFeat2:
                return "You gain one more pet wolf, Extra Wood mana";
            case featEnum.etherFeat:
                return "+30% elemental damage resistance";
            case featEnum.etherFeat2:
                return "Additional +20%  elemental damange resistance, Extra Aether mana";
            case featEnum.quicksilverFeat:
                return "+20% XP from  quests and battles";
            case featEnum.quicksilverFeat2:
                return "Additional +20% XP,  Extra Quicksilver mana";
            case featEnum.kaderachFeat:
                return "Mana Circles provide double mana";
            case featEnum.zentusiFeat:
                return "All skills are treated as equal to your highest skill";
            case featEnum.mizrakFeat:
                return "First time you die in a battle, you resurrect into Lich form: gain +100% spell power";
            case featEnum.dudorsaFeat:
                return "No unit would attack you.";
            // The dummySkill entries have no case in apply. Their text describes raising one
            // element's skill, and featGoldCost prices them by that skill's current level.
            case featEnum.dummySkill0:
                return "Increase Fire Magic skill by one\n(Your Fire Spells and Units become stronger)";
            case featEnum.dummySkill1:
                return "Increase Hydromancy skill by one\n(Your Water Spells and Units become stronger)";
            case featEnum.dummySkill2:
                return "Increase Aeromancy skill by one\n(Your Air Spells and Units become stronger)";
            case featEnum.dummySkill3:
                return "Increase Terrakinesis skill by one\n(Your Earth Spells and Units become stronger)";
            case featEnum.dummySkill4:
                return "Increase Aurumurgy skill by one\n(Your Gold Spells and Units become stronger)";
            case featEnum.dummySkill5:
                return "Increase Woodcraft skill by one\n(Your Wood Spells and Units become stronger)";
            case featEnum.dummySkill6:
                return "Increase Aetherism skill by one\n(Your Aether Spells and Units become stronger)";
            case featEnum.dummySkill7:
                return "Increase Alchemy skill by one\n(Your Quicksilver Spells and Units become stronger)";
            default:
                return string.Empty;
        }

    }

    /// <summary>
    /// Returns the display name per feat, built the same way as featDescription, with the same
    /// string.Empty default. Several names differ from the enum member, such as worship shown as
    /// "All for One" and superCharging as "Howling Mine". featPrerequisiteText refers to feats by
    /// these display names.
    /// </summary>
    public static string featName(this featEnum feat) {
        switch (feat) {
            case featEnum.summonerTraining:
                return "Summoner Training";
            case featEnum.nukerTraining:
                return "Nuker Training";
            case featEnum.wizardTraining:
                return "Wizard Training";
            case featEnum.eGuard:
                return "Elite Guard";
            case featEnum.eGuard2:
                return "Elite Guard II";
            case featEnum.sTrooper:
                return "Shock Trooper";
            case featEnum.sTrooper2:
                return "Shock Trooper II";
            case featEnum.bloodsucker:
                return "Bloodsucker";
            case featEnum.tirelessArmy:
                return "Tireless Summoning";
            case featEnum.tirelessArmy2:
                return "Tireless Summoning II";
            case featEnum.enduringRenewal:
                return "Enduring Renewal";
            case featEnum.enduringRenewal2:
                return "Enduring Renewal II";
            case featEnum.cavalry:
                return "Cavalry";
            case featEnum.worship:
                return "All for One";
            case featEnum.friendship:
                return "Friendship";
            case featEnum.friendship2:
                return "True Companions";
            case featEnum.loyalty:
                return "Loyalty";
            case featEnum.loyalty2:
                return "Undying Loyalty";
            case featEnum.enlightenment:
                return "Enlightenment";
            case featEnum.enlightenment2:
                return "Enlightenment II";
            case featEnum.overload:
                return "Overload";
            case featEnum.overload2:
                return "Overload II";
            case featEnum.dualcasting:
                return "Dual Casting";
            case featEnum.cascade:
                return "Cascade";
            case featEnum.cascade2:
                return "Cascade II";
            case featEnum.quickenedSpell:
                return "Quickened Spell";
            case featEnum.lunaticDawn:
                return "Lunatic Dawn";
            case featEnum.retrace:
                return "Retrace";
            case featEnum.retrace2:
                return "Retrace II";
            case featEnum.twincast:
                return "Twincast";
            case featEnum.twincast2:
                return "Twincast II";
            case featEnum.battleCaster:
                return "Battlecaster";
            case featEnum.battleCaster2:
                return "Battlecaster II";
            case featEnum.portal:
                return "Portal";
            case featEnum.healingCircle:
                return "Healing Circle";
            case featEnum.manaMine:
                return "Mana Mining";
            case featEnum.manaMine2:
                return "Mana Mining II";
            case featEnum.superCharging:
                return "Howling Mine";
            case featEnum.superCharging2:
                return "Howling Mine II";
            case featEnum.oneForAll:
                return "One for All";
            case featEnum.speedCharging:
                return "Speedcharging";
            case featEnum.speedCharging2:
                return "Speedcharging II";
            case featEnum.circleMastery:
                return "Circle Mastery";
            case featEnum.circleMastery2:
                return "Circle Mastery II";
            case featEnum.radiate:
                return "Radiate";
            case featEnum.radiate2:
                return "Radiate II";
            case featEnum.leyLine:
                return "Ley Line";
            case featEnum.leyLine2:
                return "Ley Line II";
            case featEnum.fireFeat:
                return "Expert Fire Mage";
            case featEnum.fireFeat2:
                return "Master Fire Mage";
            case featEnum.waterFeat:
                return "Expert Hydromage";
            case featEnum.waterFeat2:
                return "Master Hydromage";
            case featEnum.airFeat:
                return "Expert Aeromancer";
            case featEnum.airFeat2:
                return "Master Aeromancer";
            case featEnum.earthFeat:
                return "Expert Geo Mage";
            case featEnum.earthFeat2:
                return "Master Geo Mage";
            case featEnum.goldFeat:
                return "Expert Goldsmith";
            case featEnum.goldFeat2:
                return "Master Goldsmith";
            case featEnum.woodFeat:
                return "Expert Druid";
            case featEnum.woodFeat2:
                return "Master Druid";
            case featEnum.etherFeat:
                return "Expert Voidmage";
            case featEnum.etherFeat2:
                return "Master Voidmage";
            case featEnum.quicksilverFeat:
                return "Expert Alchemist";
            case featEnum.quicksilverFeat2:
                return "Master Alchemist";
            case featEnum.kaderachFeat:
                return "Transcendence";
            case featEnum.zentusiFeat:
                return "Tai Chi";
            case featEnum.mizrakFeat:
                return "Lich";
            case featEnum.dudorsaFeat:
                return "Nirvana";
            case featEnum.dummySkill0:
                return "Fire Magic";
            case featEnum.dummySkill1:
                return "Hydromancy";
            case featEnum.dummySkill2:
                return "Aeromancy";
            case featEnum.dummySkill3:
                return "Terrakinesis";
            case featEnum.dummySkill4:
                return "Aurumurgy";
            case featEnum.dummySkill5:
                return "Woodcraft";
            case featEnum.dummySkill6:
                return "Aetherism";
            case featEnum.dummySkill7:
                return "Alchemy";

            default:
                return string.Empty;
        }

    }

    /// <summary>
    /// Builds the shop cost line. The "{0:0}" format writes each int with no decimals, so
    /// dummySkill0 at skill level 3 gives "Cost: 400 coins, " followed by its point cost and " SP".
    /// Feats missing from featGoldCost show "0 coins".
    /// </summary>
    public static string featCostText(this featEnum feat)
    {
        return "Cost: " + string.Format("{0:0}", feat.featGoldCost()) +" coins, " + string.Format("{0:0}", feat.featPointCost()) + " SP";
    }

    /// <summary>
    /// The point cost depends only on the enum's underlying number: values up to 7, including any
    /// negative ones, cost 1, and every value above 7 costs 5. Reordering or inserting featEnum
    /// members can therefore change prices.
    /// </summary>
    public static int featPointCost(this featEnum feat)
    {
        if ((int) feat > 7) {
            return 5;
        } else {
            return 1;
        }
    }

    /// <summary>
    /// Returns the coin price per feat. Fixed prices come in steps of 2000, 5000, 10000, 20000,
    /// 50000 and 100000. The dummySkill prices read saveData.skills at call time as 100 + 100 ×
    /// level, so level 0 costs 100 and level 4 costs 500. Feats without a case, such as
    /// summonerTraining, nukerTraining and wizardTraining, cost 0.
    /// </summary>
    public static int featGoldCost(this featEnum feat) {
        switch (feat) {
            case featEnum.eGuard:
                return 2000;
            case featEnum.eGuard2:
                return 10000;
            case featEnum.sTrooper:
                return 2000;
            case featEnum.sTrooper2:
                return 10000;
            case featEnum.bloodsucker:
                return 50000;
            case featEnum.tirelessArmy:
                return 2000;
            case featEnum.tirelessArmy2:
                return 10000;
            case featEnum.enduringRenewal:
                return 2000;
            case featEnum.enduringRenewal2:
                return 10000;
            case featEnum.cavalry:
                return 50000;
            case featEnum.worship:
                return 50000;
            case featEnum.friendship:
                return 2000;
            case featEnum.friendship2:
                return 10000;
            case featEnum.loyalty:
                return 10000;
            case featEnum.loyalty2:
                return 50000;
            case featEnum.enlightenment:
                return 2000;
            case featEnum.enlightenment2:
                return 10000;
            case featEnum.overload:
                return 2000;
            case featEnum.overload2:
                return 10000;
            case featEnum.dualcasting:
                return 50000;
            case featEnum.cascade:
                return 2000;
            case featEnum.cascade2:
                return 10000;
            case featEnum.quickenedSpell:
                return 2000;
            case featEnum.lunaticDawn:
                return 50000;
            case featEnum.retrace:
                return 2000;
            case featEnum.retrace2:
                return 10000;
            case featEnum.twincast:
                return 10000;
            case featEnum.twincast2:
                return 50000;
            case featEnum.battleCaster:
                return 10000;
            case featEnum.battleCaster2:
                return 50000;
            case featEnum.portal:
                return 50000;
            case featEnum.healingCircle:
                return 50000;
            case featEnum.manaMine:
                return 2000;
            case featEnum.manaMine2:
                return 10000;
            case featEnum.superCharging:
                return 2000;
            case featEnum.superCharging2:
                return 10000;
            case featEnum.oneForAll:
                return 50000;
            case featEnum.speedCharging:
                return 2000;
            case featEnum.speedCharging2:
                return 10000;
            case featEnum.circleMastery:
                return 10000;
            case featEnum.circleMastery2:
                return 50000;
            case featEnum.radiate:
                return 2000;
            case featEnum.radiate2:
                return 10000;
            case featEnum.leyLine:
                return 2000;
            case featEnum.leyLine2:
                return 10000;
            case featEnum.fireFeat:
                return 5000;
            case featEnum.fireFeat2:
                return 20000;
            case featEnum.waterFeat:
                return 5000;
            case featEnum.waterFeat2:
                return 20000;
            case featEnum.airFeat:
                return 5000;
            case featEnum.airFeat2:
                return 20000;
            case featEnum.earthFeat:
                return 5000;
            case featEnum.earthFeat2:
                return 20000;
            case featEnum.goldFeat:
                return 5000;
            case featEnum.goldFeat2:
                return 20000;
            case featEnum.woodFeat:
                return 5000;
            case featEnum.woodFeat2:
                return 20000;
            case featEnum.etherFeat:
                return 5000;
            case featEnum.etherFeat2:
                return 20000;
            case featEnum.quicksilverFeat:
                return 5000;
            case featEnum.quicksilverFeat2:
                return 20000;
            case featEnum.kaderachFeat:
                return 100000;
            case featEnum.zentusiFeat:
                return 100000;
            case featEnum.mizrakFeat:
                return 100000;
            case featEnum.dudorsaFeat:
                return 100000;
            // Each dummySkillN reads skills[N], from dummySkill0 through dummySkill7, so
            // saveData.skills must hold at least 8 entries.
            case featEnum.dummySkill0:
                return 100 + 100 * saveData.skills[0];
            case featEnum.dummySkill1:
                return 100 + 100 * saveData.skills[1];
            case featEnum.dummySkill2:
                return 100 + 100 * saveData.skills[2];
            case featEnum.dummySkill3:
                return 100 + 100 * saveData.skills[3];
            case featEnum.dummySkill4:
                return 100 + 100 * saveData.skills[4];
            case featEnum.dummySkill5:
                return 100 + 100 * saveData.skills[5];
            case featEnum.dummySkill6:
                return 100 + 100 * saveData.skills[6];
            case featEnum.dummySkill7:
                return 100 + 100 * saveData.skills[7];
            default:
                return 0;
        }

    }


    /// <summary>
    /// Returns prerequisite text for the shop, or string.Empty for feats without a case. That
    /// includes the training feats and the first tiers of mana mining, howling mine, speedcharging,
    /// radiate and ley line. The strings are written by hand to match the checks in featCanLearn.
    /// </summary>
    public static string featPrerequisiteText(this featEnum feat) {
        switch (feat) {
            case featEnum.eGuard:
                return "Require: Summoner Training or Wizard Training";
            case featEnum.eGuard2:
                return "Require: Level 5, Summoner Training and Elite Guard";
            case featEnum.sTrooper:
                return "Require: Summoner Training or Wizard Training";
            case featEnum.sTrooper2:
                return "Require: Level 5, Summoner Training and Shock Trooper";
            case featEnum.bloodsucker:
                return "Require: Level 10, Summoner Training";
            case featEnum.tirelessArmy:
                return "Require: Summoner Training";
            case featEnum.tirelessArmy2:
                return "Require: Level 5, Tireless Summoning";
            case featEnum.enduringRenewal:
                return "Require: Summoner Training";
            case featEnum.enduringRenewal2:
                return "Require: Level 5, Enduring Renewal";
            case featEnum.cavalry:
                return "Require: Level 10, Summoner Training";
            case featEnum.worship:
                return "Require: Level 10, Summoner Training";
            case featEnum.friendship:
                return "Require: Summoner Training";
            case featEnum.friendship2:
                return "Require: Level 5, Friendship";
            case featEnum.loyalty:
                return "Require: Level 5, Summoner Training or Wizard Training";
            case featEnum.loyalty2:
                return "Require: Level 10, Summoner Training and Loyalty";
            case featEnum.enlightenment:
                return "Require: Nuker Training or Wizard Training";
            case featEnum.enlightenment2:
                return "Require: Level 5, Nuker Training and Enlightenment";
            case featEnum.overload:
                return "Require: Nuker Training or Wizard Training";
            case featEnum.overload2:
                return "Require: Level 5, Nuker Training and Overload";
            case featEnum.dualcasting:
                return "Require: Level 10, Nuker Training";
            case featEnum.cascade:
                return "Require: Nuker Training or Wizard Training";
            case featEnum.cascade2:
                return "Require: Level 5, Cascade and Nuker Training";
            case featEnum.quickenedSpell:
                return "Require: Nuker Training";
            case featEnum.lunaticDawn:
                return "Require: Level 10, Nuker Training";
            case featEnum.retrace:
                return "Require: Nuker Training";
            case featEnum.retrace2:
                return "Require: Level 5, Retrace";
            case featEnum.twincast:
                return "Require: Level 5, Nuker Training";
            case featEnum.twincast2:
                return "Require: Level 10, Twincast";
            case featEnum.battleCaster:
                return "Require: Level 5, Nuker Training";
            case featEnum.battleCaster2:
                return "Require: Level 10, Battlecaster";
            case featEnum.portal:
                return "Require: Level 10, Wizard Training";
            case featEnum.healingCircle:
                return "Require: Level 10, Wizard Training";
            case featEnum.manaMine2:
                return "Require: Level 5, Wizard Training and Mana Mining";
            case featEnum.superCharging2:
                return "Require: Level 5, Wizard Training and Howling Mine";
            case featEnum.oneForAll:
                return "Require: Level 10, Wizard Training and Healing Circle";
            case featEnum.speedCharging2:
                return "Require: Level 5, Wizard Training and Speedcharging";
            case featEnum.circleMastery:
                return "Require: Level 5";
            case featEnum.circleMastery2:
                return "Require: Level 10, Wizard Training and Circle Mastery";
            case featEnum.radiate2:
                return "Require: Level 5, Wizard Training and Radiate";
            case featEnum.leyLine2:
                return "Require: Level 5, Wizard Training and Ley Line";
            case featEnum.fireFeat:
                return "Require: Fire Magic 10";
            case featEnum.fireFeat2:
                return "Require: Fire Magic 20, Expert Fire Mage";
            case featEnum.waterFeat:
                return "Require: Hydromancy 10";
            case featEnum.waterFeat2:
                return "Require: Hydromancy 20, Expert Hydromage";
            case featEnum.airFeat:
                return "Require: Aeromancy 10";
            case featEnum.airFeat2:
                return "Require: Aeromancy 20, Expert Aeromancer";
            case featEnum.earthFeat:
                return "Require: Terrakinesis 10";
            case featEnum.earthFeat2:
                return "Require: Terrakinesis 20, Expert Geo Mage";
            case featEnum.goldFeat:
                return "Require: Aurumurgy 10";
            case featEnum.goldFeat2:
                return "Require: Aurumurgy 20, Expert Goldsmith";
            case featEnum.woodFeat:
                return "Require: Woodcraft 10";
            case featEnum.woodFeat2:
                return "Require: Woodcraft 20, Expert Druid";
            case featEnum.etherFeat:
                return "Require: Aetherism 10";
            case featEnum.etherFeat2:
                return "Require: Aetherism 20, Expert Voidmage";
            case featEnum.quicksilverFeat:
                return "Require: Alchemy 10";
            case featEnum.quicksilverFeat2:
                return "Require: Alchemy 20, Expert Alchemist";
            case featEnum.kaderachFeat:
                return "Require: Level 15, Master Hydromage and Master Aeromancer";
            case featEnum.zentusiFeat:
                return "Require: Level 15, Master Fire Mage and Master Goldsmith";
            case featEnum.mizrakFeat:
                return "Require: Level 15, Master Geo Mage and Master Voidmage";
            case featEnum.dudorsaFeat:
                return "Require: Level 15, Master Druid and Master Alchemist";
            default:
                return string.Empty;

        }
    }
    /// <summary>
    /// Checks a feat's unlock rule against saveData at call time. Level checks use &gt;=, so level
    /// 5 meets a Level 5 rule. Any feat without a case, including the training feats, several first
    /// circle tiers and the dummySkill entries, leaves the switch and gets true. Neither ownership
    /// nor cost is checked here.
    /// </summary>
    public static bool featCanLearn(this featEnum feat) {
        switch (feat) {
            // playerLevel >= 1 is the only level gate on first-tier feats, so the effective
            // requirement is owning summonerTraining or wizardTraining.
            case featEnum.eGuard:
                return (saveData.playerLevel >= 1 && (saveData.feat.Contains(featEnum.summonerTraining) || saveData.feat.Contains(featEnum.wizardTraining)));
            // Some second tiers also require the matching training. eGuard2 needs summonerTraining
            // and eGuard, so a player with only wizardTraining who bought eGuard fails this check.
            case featEnum.eGuard2:
                return (saveData.playerLevel >= 5 && (saveData.feat.Contains(featEnum.summonerTraining) && saveData.feat.Contains(featEnum.eGuard)));
            case featEnum.sTrooper:
                return (saveData.playerLevel >= 1 && (saveData.feat.Contains(featEnum.summonerTraining) || saveData.feat.Contains(featEnum.wizardTraining)));
            case featEnum.sTrooper2:
                return (saveData.playerLevel >= 5 && (saveData.feat.Contains(featEnum.summonerTraining) && saveData.feat.Contains(featEnum.sTrooper)));
            case featEnum.bloodsucker:
                return (saveData.playerLevel >= 10 && (saveData.feat.Contains(featEnum.summonerTraining)));
            case featEnum.tirelessArmy:
                return (saveData.playerLevel >= 1 && (saveData.feat.Contains(featEnum.summonerTraining)));
            // tirelessArmy2 checks only level and tirelessArmy, and unlike eGuard2 it does not
            // check summonerTraining again.
            case featEnum.tirelessArmy2:
                return (saveData.playerLevel >= 5 && saveData.feat.Contains(featEnum.tirelessArmy));
            case featEnum.enduringRenewal:
                return (saveData.playerLevel >= 1 && saveData.feat.Contains(featEnum.summonerTraining));
            case featEnum.enduringRenewal2:
                return (saveData.playerLevel >= 5 && saveData.feat.Contains(featEnum.enduringRenewal));
            case featEnum.cavalry:
                return (saveData.playerLevel >= 10 && saveData.feat.Contains(featEnum.summonerTraining));
            case featEnum.worship:
                return (saveData.playerLevel >= 10 && saveData.feat.Contains(featEnum.summonerTraining));
            case featEnum.friendship:
                return (saveData.playerLevel >= 1 && saveData.feat.Contains(featEnum.summonerTraining));
            case featEnum.friendship2:
                return (saveData.playerLevel >= 5 && saveData.feat.Contains(featEnum.friendship));
            case featEnum.loyalty:
                return (saveData.playerLevel >= 5 && (saveData.feat.Contains(featEnum.summonerTraining) || saveData.feat.Contains(featEnum.wizardTraining)));
            case featEnum.loyalty2:
                return (saveData.playerLevel >= 10 && (saveData.feat.Contains(featEnum.summonerTraining) && saveData.feat.Contains(featEnum.loyalty)));
            case featEnum.enlightenment:
                return (saveData.playerLevel >= 1 && (saveData.feat.Contains(featEnum.nukerTraining) || saveData.feat.Contains(featEnum.wizardTraining)));
            case featEnum.enlightenment2:
                return (saveData.playerLevel >= 5 && (saveData.feat.Contains(featEnum.nukerTraining) && saveData.feat.Contains(featEnum.enlightenment)));
            case featEnum.overload:
                return (saveData.playerLevel >= 1 && (saveData.feat.Contains(featEnum.nukerTraining) || saveData.feat.Contains(featEnum.wizardTraining)));
            case featEnum.overload2:
                return (saveData.playerLevel >= 5 && (saveData.feat.Contains(featEnum.nukerTraining) && saveData.feat.Contains(featEnum.overload)));
            case featEnum.dualcasting:
                return (saveData.playerLevel >= 10 && saveData.feat.Contains(featEnum.nukerTraining));
            case featEnum.cascade:
                return (saveData.playerLevel >= 1 && (saveData.feat.Contains(featEnum.nukerTraining) || saveData.feat.Contains(featEnum.wizardTraining)));
            case featEnum.cascade2:
                return (saveData.playerLevel >= 5 && (saveData.feat.Contains(featEnum.cascade) && saveData.feat.Contains(featEnum.nukerTraining)));
            case featEnum.quickenedSpell:
                return (saveData.playerLevel >= 1 && (saveData.feat.Contains(featEnum.nukerTraining)));
            case featEnum.lunaticDawn:
                return (saveData.playerLevel >= 10 && saveData.feat.Contains(featEnum.nukerTraining));
            case featEnum.retrace:
                return (saveData.playerLevel >= 1 && saveData.feat.Contains(featEnum.nukerTraining));
            case featEnum.retrace2:
                return (saveData.playerLevel >= 5 && saveData.feat.Contains(featEnum.retrace));
            case featEnum.twincast:
                return (saveData.playerLevel >= 5 && saveData.feat.Contains(featEnum.nukerTraining));
            case featEnum.twincast2:
                return (saveData.playerLevel >= 10 && saveData.feat.Contains(featEnum.twincast));
            case featEnum.battleCaster:
                return (saveData.playerLevel >= 5 && saveData.feat.Contains(featEnum.nukerTraining));
            case featEnum.battleCaster2:
                return (saveData.playerLevel >= 10 && saveData.feat.Contains(featEnum.battleCaster));
            case featEnum.portal:
                return (saveData.playerLevel >= 10 && saveData.feat.Contains(featEnum.wizardTraining));
            case featEnum.healingCircle:
                return (saveData.playerLevel >= 10 && saveData.feat.Contains(featEnum.wizardTraining));
            case featEnum.manaMine2:
                return (saveData.playerLevel >= 5 && (saveData.feat.Contains(featEnum.wizardTraining) && saveData.feat.Contains(featEnum.manaMine)));
            case featEnum.superCharging2:
                return (saveData.playerLevel >= 5 && (saveData.feat.Contains(featEnum.wizardTraining) && saveData.feat.Contains(featEnum.superCharging)));
            case featEnum.oneForAll:
                return (saveData.playerLevel >= 10 && (saveData.feat.Contains(featEnum.wizardTraining) && saveData.feat.Contains(featEnum.healingCircle)));
            case featEnum.speedCharging2:
                return (saveData.playerLevel >= 5 && (saveData.feat.Contains(featEnum.wizardTraining) && saveData.feat.Contains(featEnum.speedCharging)));
            // circleMastery is gated only by level 5 with no training required, while
            // circleMastery2 also requires wizardTraining.
            case featEnum.circleMastery:
                return (saveData.playerLevel >= 5);
            case featEnum.circleMastery2:
                return (saveData.playerLevel >= 10 && (saveData.feat.Contains(featEnum.wizardTraining) && saveData.feat.Contains(featEnum.circleMastery)));
            case featEnum.radiate2:
                return (saveData.playerLevel >= 5 && (saveData.feat.Contains(featEnum.wizardTraining) && saveData.feat.Contains(featEnum.radiate)));
            case featEnum.leyLine2:
                return (saveData.playerLevel >= 5 && (saveData.feat.Contains(featEnum.wizardTraining) && saveData.feat.Contains(featEnum.leyLine)));
            // The elemental feats ignore playerLevel and check that element's skill instead: 10
            // for the expert tier, and 20 plus the expert feat for the master tier. For example,
            // skills[0] = 19 with fireFeat owned fails fireFeat2, and 20 passes.
            case featEnum.fireFeat:
                return (saveData.skills[0] >= 10);
            case featEnum.fireFeat2:
                return (saveData.skills[0] >= 20 && saveData.feat.Contains(featEnum.fireFeat));
            case featEnum.waterFeat:
                return (saveData.skills[1] >= 10);
            case featEnum.waterFeat2:
                return (saveData.skills[1] >= 20 && saveData.feat.Contains(featEnum.waterFeat));
            case featEnum.airFeat:
                return (saveData.skills[2] >= 10);
            case featEnum.airFeat2:
                return (saveData.skills[2] >= 20 && saveData.feat.Contains(featEnum.airFeat));
            case featEnum.earthFeat:
                return (saveData.skills[3] >= 10);
            case featEnum.earthFeat2:
                return (saveData.skills[3] >= 20 && saveData.feat.Contains(featEnum.earthFeat));
            case featEnum.goldFeat:
                return (saveData.skills[4] >= 10);
            case featEnum.goldFeat2:
                return (saveData.skills[4] >= 20 && saveData.feat.Contains(featEnum.goldFeat));
            case featEnum.woodFeat:
                return (saveData.skills[5] >= 10);
            case featEnum.woodFeat2:
                return (saveData.skills[5] >= 20 && saveData.feat.Contains(featEnum.woodFeat));
            case featEnum.etherFeat:
                return (saveData.skills[6] >= 10);
            case featEnum.etherFeat2:
                return (saveData.skills[6] >= 20 && saveData.feat.Contains(featEnum.etherFeat));
            case featEnum.quicksilverFeat:
                return (saveData.skills[7] >= 10);
            case featEnum.quicksilverFeat2:
                return (saveData.skills[7] >= 20 && saveData.feat.Contains(featEnum.quicksilverFeat));
            // Each top-tier feat needs level 15 and two master feats. kaderachFeat, for example,
            // needs waterFeat2 and airFeat2, which themselves required skills[1] and skills[2] of
            // at least 20 when learned.
            case featEnum.kaderachFeat:
                return (saveData.playerLevel >= 15 && (saveData.feat.Contains(featEnum.waterFeat2) && saveData.feat.Contains(featEnum.airFeat2)));
            case featEnum.zentusiFeat:
                return (saveData.playerLevel >= 15 && (saveData.feat.Contains(featEnum.fireFeat2) && saveData.feat.Contains(featEnum.goldFeat2)));
            case featEnum.mizrakFeat:
                return (saveData.playerLevel >= 15 && (saveData.feat.Contains(featEnum.earthFeat2) && saveData.feat.Contains(featEnum.etherFeat2)));
            case featEnum.dudorsaFeat:
                return (saveData.playerLevel >= 15 && (saveData.feat.Contains(featEnum.woodFeat2) && saveData.feat.Contains(featEnum.quicksilverFeat2)));
        }
        // Every feat not listed in the switch passes this check unconditionally.
        return true;
    }

}
