/*
 * Holds a static table of enemy entries and two helpers that draw random numbers from
 * UnityEngine.Random. getCR turns a level into a random rating, and getEnemyID turns a rating into
 * a random index into id. getEnemyID picks an index band by testing the rating against 6, 11, 16
 * and 21 in turn, so each band must match where a block of entries sits in id. Inserting, removing
 * or reordering entries shifts every later index and can make a band pick the wrong group. Every
 * Random.Range call here passes int arguments, so Unity's integer overload applies: the minimum is
 * inclusive, the maximum exclusive, and each value in between is equally likely. All state is
 * static and shared, and each call to either helper advances Unity's global random sequence.
 */
using UnityEngine;
/// <summary>
/// Holds only static members, so callers use mageList.id, mageList.getCR and mageList.getEnemyID
/// without creating an instance.
/// </summary>
public class mageList {

    /// <summary>
    /// Built once by the static field initializer, before mageList is first used, and shared by
    /// every caller. Entries are found by position, not by name, because names repeat; Goblin
    /// Bandit sits at 0, 1, 16 and 48, so only the index is unique. The tier comments mark these
    /// position blocks: Tier 1 is 0–15, Tier 2 is 16–23, Tier 3 is 24–47, Tier 4 is 48–88, Tier 5
    /// is 89–131 and Tier 6 is 132–138, for 139 entries. A pactEnum or spellEnum array may repeat a
    /// value within one entry. The trailing commas after stoneskin add no element. The field is
    /// public and writable, so replacing the array or an element changes what every later lookup
    /// returns.
    /// </summary>
    public static enemy[] id = new enemy[] {
            //Tier 1
        new enemy("Goblin Bandit", new pactEnum[] {
                pactEnum.kobold, pactEnum.koboldVet, pactEnum.goblin1, pactEnum.goblin1, pactEnum.goblin2, pactEnum.goblin3
        }, new spellEnum[] {
                spellEnum.firebolt, spellEnum.flamingBlade, spellEnum.bloodlust, spellEnum.bloodlust, spellEnum.demonFire
        }, new float[] {
                80f, 0, 0, 0, 0, 0, 0, 0
        }, new float[] {
                3, 0, 0, 0, 0, 0, 0, 0
        }, "gobMage", "goblinChief", "towerE"),
        new enemy("Goblin Bandit", new pactEnum[] {
                pactEnum.koboldVet, pactEnum.koboldVet, pactEnum.goblin1, pactEnum.goblin2, pactEnum.tiger, pactEnum.goblin3
        }, new spellEnum[] {
                spellEnum.firebolt, spellEnum.flamingBlade, spellEnum.bloodlust, spellEnum.deathlessFrenzy, spellEnum.inferno
        }, new float[] {
                80f, 0, 0, 0, 0, 0, 0, 0
        }, new float[] {
                4, 0, 0, 0, 0, 0, 0, 0
        }, "gobMage", "goblinChief", "towerE"),
        new enemy("Glennian Raider", new pactEnum[] {
                pactEnum.boa, pactEnum.boaPet, pactEnum.lizardman1, pactEnum.lizardman2, pactEnum.snowWolf, pactEnum.snowWolfPack
        }, new spellEnum[] {
                spellEnum.baptise, spellEnum.frostNova, spellEnum.curaga, spellEnum.vitriolicOrb, spellEnum.mindleech
        }, new float[] {
                0, 80f, 0, 0, 0, 0, 0, 0
        }, new float[] {
                0, 3f, 0, 0, 0, 0, 0, 0
        }, "nagaMage", "lizChief", "towerR2"),
        new enemy("Glennian Raider", new pactEnum[] {
                pactEnum.boaPet, pactEnum.lizardman1, pactEnum.lizardman2, pactEnum.lizardman2, pactEnum.snowWolfPack, pactEnum.snowWolfPack
        }, new spellEnum[] {
                spellEnum.baptise, spellEnum.frostNova, spellEnum.iceSpikes, spellEnum.curaga, spellEnum.frostShield
        }, new float[] {
                0, 80f, 0, 0, 0, 0, 0, 0
        }, new float[] {
                0, 4f, 0, 0, 0, 0, 0, 0
        }, "nagaMage", "lizChief", "towerR2"),
        new enemy("Wild Harpy", new pactEnum[] {
                pactEnum.harpy1, pactEnum.harpy1, pactEnum.harpy2, pactEnum.harpy2, pactEnum.leopard, pactEnum.leopard
        }, new spellEnum[] {
                spellEnum.daze, spellEnum.kamaitachi, spellEnum.electricJolt, spellEnum.sleep, spellEnum.daze
        }, new float[] {
                0, 0, 80f, 0, 0, 0, 0, 0
        }, new float[] {
                0, 0, 3, 0, 0, 0, 0, 0
        }, "harpyMage", "harpyChief", "towerE"),
        new enemy("Wild Harpy", new pactEnum[] {
                pactEnum.harpy1, pactEnum.harpy2, pactEnum.harpy2, pactEnum.leopard, pactEnum.leopard, pactEnum.griffon
        }, new spellEnum[] {
                spellEnum.daze, spellEnum.kamaitachi, spellEnum.chainLightning, spellEnum.swiftAsWind, spellEnum.blink
        }, new float[] {
                0, 0, 80f, 0, 0, 0, 0, 0
        }, new float[] {
                0, 0, 4f, 0, 0, 0, 0, 0
        }, "harpyMage", "harpyChief", "towerE"),
        new enemy("Dragonbug Swarm", new pactEnum[] {
                pactEnum.dragonbug1, pactEnum.dragonbug1, pactEnum.dragonbug2, pactEnum.dragonbug2, pactEnum.dragonbug3, pactEnum.ogre
        }, new spellEnum[] {
                spellEnum.stoneskin, spellEnum.slow, spellEnum.sling, spellEnum.sandstorm, spellEnum.magmaBlast
        }, new float[] {
                0, 0, 0, 80f, 0, 0, 0, 0
        }, new float[] {
                0, 0, 0, 3f, 0, 0, 0, 0
        }, "dwarfMage", "dbugChief", "towerE"),
        new enemy("Dragonbug Swarm", new pactEnum[] {
                pactEnum.dragonbug1, pactEnum.dragonbug2, pactEnum.dragonbug2, pactEnum.dragonbug3, pactEnum.dwarf1, pactEnum.ogre
        }, new spellEnum[] {
                spellEnum.stoneskin, spellEnum.slow, spellEnum.luBansBlessing, spellEnum.manaBloom, spellEnum.magmaBlast
        }, new float[] {
                0, 0, 0, 80f, 0, 0, 0, 0
        }, new float[] {
                0, 0, 0, 4f, 0, 0, 0, 0
        }, "dwarfMage", "dbugChief", "towerE"),
        new enemy("Rebel Militia", new pactEnum[] {
                pactEnum.militia, pactEnum.militia, pactEnum.squire, pactEnum.warDog, pactEnum.warDog, pactEnum.warDogPack
        }, new spellEnum[] {
                spellEnum.blind, spellEnum.spectralBlade, spellEnum.bladeBarrier, spellEnum.lifelink, spellEnum.decimate
        }, new float[] {
                0, 0, 0, 0, 80f, 0, 0, 0
        }, new float[] {
                0, 0, 0, 0, 3f, 0, 0, 0
        }, "enVekMage", "squireChief", "towerR"),
        new enemy("Rebel Militia", new pactEnum[] {
                pactEnum.militia, pactEnum.militia, pactEnum.warDog, pactEnum.warDogPack, pactEnum.warDogPack, pactEnum.archer1
        }, new spellEnum[] {
                spellEnum.blind, spellEnum.spectralBlade, spellEnum.ironBody, spellEnum.bladeBarrier, spellEnum.lifelink
        }, new float[] {
                0, 0, 0, 0, 80f, 0, 0, 0
        }, new float[] {
                0, 0, 0, 0, 4f, 0, 0, 0
        }, "enVekMage", "squireChief", "towerR"),
        new enemy("Sabertooth Hunter", new pactEnum[] {
                pactEnum.viper1, pactEnum.viper2, pactEnum.wolf, pactEnum.wolf, pactEnum.sabertooth1, pactEnum.sabertooth1
        }, new spellEnum[] {
                spellEnum.peashot, spellEnum.giantGrowth, spellEnum.entangle, spellEnum.yggdrasilsFruits, spellEnum.primalBoon
        }, new float[] {
                0, 0, 0, 0, 0, 80f, 0, 0
        }, new float[] {
                0, 0, 0, 0, 0, 3f, 0, 0
        }, "druidM", "saberChief", "towerR2"),
        new enemy("Sabertooth Hunter", new pactEnum[] {
                pactEnum.viper2, pactEnum.viper2, pactEnum.wolf, pactEnum.wolf, pactEnum.sabertooth1, pactEnum.sabertooth2
        }, new spellEnum[] {
                spellEnum.giantGrowth, spellEnum.entangle, spellEnum.yggdrasilsSeed, spellEnum.yggdrasilsFruits, spellEnum.primalBoon
        }, new float[] {
                0, 0, 0, 0, 0, 80f, 0, 0
        }, new float[] {
                0, 0, 0, 0, 0, 4f, 0, 0
        }, "druidM", "saberChief", "towerR2"),
        new enemy("Monk Apostate", new pactEnum[] {
                pactEnum.monk1, pactEnum.monk1, pactEnum.monk2, pactEnum.watcher2, pactEnum.watcher1, pactEnum.watcher1
        }, new spellEnum[] {
                spellEnum.dismiss, spellEnum.horror, spellEnum.manaDrain, spellEnum.clarity, spellEnum.clarity
        }, new float[] {
                0, 0, 0, 0, 0, 0, 80f, 0
        }, new float[] {
                0, 0, 0, 0, 0, 0, 3f, 0
        }, "voidMage", "monkChief", "towerR"),
        new enemy("Monk Apostate", new pactEnum[] {
                pactEnum.monk1, pactEnum.monk2, pactEnum.monk2, pactEnum.watcher1, pactEnum.watcher2, pactEnum.drakeIllus
        }, new spellEnum[] {
                spellEnum.dismiss, spellEnum.horror, spellEnum.manaDrain, spellEnum.despondence, spellEnum.clarity
        }, new float[] {
                0, 0, 0, 0, 0, 0, 80f, 0
        }, new float[] {
                0, 0, 0, 0, 0, 0, 4f, 0
        }, "voidMage", "monkChief", "towerR"),
        new enemy("Werewolf", new pactEnum[] {
                pactEnum.cultistL, pactEnum.cultist, pactEnum.imp1, pactEnum.imp1, pactEnum.werewolf1, pactEnum.werewolf1
        }, new spellEnum[] {
                spellEnum.spiritBomb, spellEnum.feedback, spellEnum.plagueBomb, spellEnum.chainBolts, spellEnum.orbOfChaos
        }, new float[] {
                0, 0, 0, 0, 0, 0, 0, 100f
        }, new float[] {
                0, 0, 0, 0, 0, 0, 0, 3f
        }, "cultMage", "wwolfChief", "towerR2"),
        new enemy("Werewolf", new pactEnum[] {
                pactEnum.cultistL, pactEnum.cultist, pactEnum.evilWatcher1, pactEnum.evilWatcher1, pactEnum.werewolf1, pactEnum.werewolf1
        }, new spellEnum[] {
                spellEnum.spiritBomb, spellEnum.feedback, spellEnum.plagueBomb, spellEnum.arcaneArchon, spellEnum.orbOfChaos
        }, new float[] {
                0, 0, 0, 0, 0, 0, 0, 100f
        }, new float[] {
                0, 0, 0, 0, 0, 0, 0, 4f
        }, "cultMage", "wwolfChief", "towerR2"),
        //Tier 2
        new enemy("Goblin Bandit", new pactEnum[] {
                pactEnum.koboldVet, pactEnum.goblin2, pactEnum.goblin2, pactEnum.tiger, pactEnum.dragling, pactEnum.goblin3
        }, new spellEnum[] {
                spellEnum.firebolt, spellEnum.flamingBlade, spellEnum.bloodlust, spellEnum.oneWithFire, spellEnum.firePillars
        }, new float[] {
                100f, 0, 0, 0, 0, 0, 0, 0
        }, new float[] {
                4, 0, 0, 0, 0, 0, 0, 0
        }, "gobMage", "goblinChief", "towerE"),
        new enemy("Glennian Raider", new pactEnum[] {
                pactEnum.lizardman1, pactEnum.lizardman2, pactEnum.lizardman2, pactEnum.lizardman3, pactEnum.snowWolfPack, pactEnum.snowWolfPack
        }, new spellEnum[] {
                spellEnum.baptise, spellEnum.frostNova, spellEnum.imprism, spellEnum.iceSpikes, spellEnum.waterWall
        }, new float[] {
                0, 100f, 0, 0, 0, 0, 0, 0
        }, new float[] {
                0, 4f, 0, 0, 0, 0, 0, 0
        }, "nagaMage", "lizChief", "towerR2"),
        new enemy("Wild Harpy", new pactEnum[] {
                pactEnum.harpy1, pactEnum.harpy2, pactEnum.harpy3, pactEnum.leopard, pactEnum.griffon, pactEnum.griffon
        }, new spellEnum[] {
                spellEnum.daze, spellEnum.chainLightning, spellEnum.memoryLapse, spellEnum.swiftAsWind, spellEnum.blink
        }, new float[] {
                0, 0, 100f, 0, 0, 0, 0, 0
        }, new float[] {
                0, 0, 4f, 0, 0, 0, 0, 0
        }, "harpyMage", "harpyChief", "towerE"),
        new enemy("Dragonbug Swarm", new pactEnum[] {
                pactEnum.dragonbug1, pactEnum.dragonbug2, pactEnum.dragonbug2, pactEnum.dragonbug3, pactEnum.ogre, pactEnum.ogre
        }, new spellEnum[] {
                spellEnum.stoneskin, spellEnum.slow, spellEnum.luBansBlessing, spellEnum.sandstorm, spellEnum.eruption
        }, new float[] {
                0, 0, 0, 100f, 0, 0, 0, 0
        }, new float[] {
                0, 0, 0, 4f, 0, 0, 0, 0
        }, "dwarfMage", "dbugChief", "towerE"),
        new enemy("Rebel Militia", new pactEnum[] {
                pactEnum.militia, pactEnum.squire, pactEnum.warDogPack, pactEnum.warDogPack, pactEnum.archer1, pactEnum.archer2
        }, new spellEnum[] {
                spellEnum.blind, spellEnum.spectralBlade, spellEnum.ironBody, spellEnum.bladeBarrier, spellEnum.lifelink
        }, new float[] {
                0, 0, 0, 0, 100f, 0, 0, 0
        }, new float[] {
                0, 0, 0, 0, 4f, 0, 0, 0
        }, "enVekMage", "squireChief", "towerR"),
        new enemy("Sabertooth Hunter", new pactEnum[] {
                pactEnum.viper2, pactEnum.wolf, pactEnum.wolfPack, pactEnum.wolfPack, pactEnum.sabertooth1, pactEnum.sabertooth2
        }, new spellEnum[] {
                spellEnum.giantGrowth, spellEnum.entangle, spellEnum.barkskin, spellEnum.thornArmor, spellEnum.web
        }, new float[] {
                0, 0, 0, 0, 0, 100f, 0, 0
        }, new float[] {
                0, 0, 0, 0, 0, 4f, 0, 0
        }, "druidM", "saberChief", "towerR2"),
        new enemy("Monk Apostate", new pactEnum[] {
                pactEnum.monk1, pactEnum.monk2, pactEnum.monk2, pactEnum.watcher1, pactEnum.templar1, pactEnum.drakeIllus
        }, new spellEnum[] {
                spellEnum.dismiss, spellEnum.horror, spellEnum.unsummon, spellEnum.despondence, spellEnum.clarity
        }, new float[] {
                0, 0, 0, 0, 0, 0, 100f, 0
        }, new float[] {
                0, 0, 0, 0, 0, 0, 4f, 0
        }, "voidMage", "monkChief", "towerR"),
        new enemy("Werewolf", new pactEnum[] {
                pactEnum.cultistL, pactEnum.cultist, pactEnum.imp1, pactEnum.evilWatcher1, pactEnum.werewolf1, pactEnum.werewolf2
        }, new spellEnum[] {
                spellEnum.spiritBomb, spellEnum.feedback, spellEnum.siphoningMist, spellEnum.arcaneArchon, spellEnum.blackVise
        }, new float[] {
                0, 0, 0, 0, 0, 0, 0, 100f
        }, new float[] {
                0, 0, 0, 0, 0, 0, 0, 4f
        }, "cultMage", "wwolfChief", "towerR2"),
        //Tier 3
        new enemy("Dastard Vulgaria", new pactEnum[] {
                pactEnum.koboldVet, pactEnum.goblin3, pactEnum.tiger, pactEnum.evilWatcher1, pactEnum.evilWatcher1, pactEnum.cultistL
        }, new spellEnum[] {
                spellEnum.firebolt, spellEnum.oneWithFire, spellEnum.deathlessFrenzy, spellEnum.orbOfChaos, spellEnum.plagueBomb
        }, new float[] {
                80f, 0, 0, 0, 0, 0, 0, 80f
        }, new float[] {
                3, 0, 0, 0, 0, 0, 0, 3f
        }, "gobMage", "koboldChief", "towerRed"),
        new enemy("Dastard Vulgaria", new pactEnum[] {
                pactEnum.koboldVet, pactEnum.goblin3, pactEnum.dragling, pactEnum.evilWatcher1, pactEnum.evilWatcher2, pactEnum.cultistL
        }, new spellEnum[] {
                spellEnum.firebolt, spellEnum.deathlessFrenzy, spellEnum.arcaneArchon, spellEnum.deathFog, spellEnum.plagueBomb
        }, new float[] {
                80f, 0, 0, 0, 0, 0, 0, 80f
        }, new float[] {
                3, 0, 0, 0, 0, 0, 0, 4f
        }, "gobMage", "koboldChief", "towerRed"),
        new enemy("Dragon Disciple", new pactEnum[] {
                pactEnum.goblin2, pactEnum.dragling, pactEnum.dragling, pactEnum.monk1, pactEnum.monk1, pactEnum.templar1
        }, new spellEnum[] {
                spellEnum.oneWithFire, spellEnum.bloodlust, spellEnum.dismiss, spellEnum.manaDrain, spellEnum.clarity
        }, new float[] {
                80f, 0, 0, 0, 0, 0, 80f, 0
        }, new float[] {
                3, 0, 0, 0, 0, 0, 3f, 0
        }, "gobMage", "monkChief", "towerClay"),
        new enemy("Dragon Disciple", new pactEnum[] {
                pactEnum.goblin2, pactEnum.dragling, pactEnum.draglingMad, pactEnum.monk1, pactEnum.monk2, pactEnum.templar1
        }, new spellEnum[] {
                spellEnum.oneWithFire, spellEnum.bloodlust, spellEnum.inferno, spellEnum.manaDrain, spellEnum.unsummon
        }, new float[] {
                80f, 0, 0, 0, 0, 0, 80f, 0
        }, new float[] {
                4, 0, 0, 0, 0, 0, 3f, 0
        }, "gobMage", "monkChief", "towerClay"),
        new enemy("Orcish Horde", new pactEnum[] {
                pactEnum.orc, pactEnum.goblin2, pactEnum.goblin3, pactEnum.dragonbug1, pactEnum.golemClay, pactEnum.dwarf1
        }, new spellEnum[] {
                spellEnum.flamingBlade, spellEnum.bloodlust, spellEnum.stoneskin, spellEnum.slow, spellEnum.magmaBlast
        }, new float[] {
                80f, 0, 0, 80f, 0, 0, 0, 0
        }, new float[] {
                3, 0, 0, 3f, 0, 0, 0, 0
        }, "OrcShamen", "orcChief", "towerRed"),
        new enemy("Orcish Horde", new pactEnum[] {
                pactEnum.orc, pactEnum.goblin3, pactEnum.tiger, pactEnum.dragonbug1, pactEnum.golemRock, pactEnum.dwarf1
        }, new spellEnum[] {
                spellEnum.firebolt, spellEnum.bloodlust, spellEnum.disintegrate, spellEnum.slow, spellEnum.bury
        }, new float[] {
                80f, 0, 0, 120f, 0, 0, 0, 0
        }, new float[] {
                3, 0, 0, 4f, 0, 0, 0, 0
        }, "OrcShamen", "orcChief", "towerRed"),
        new enemy("Naga Shaman", new pactEnum[] {
                pactEnum.boaPet, pactEnum.snowWolfPack, pactEnum.snakefolk1, pactEnum.leopard, pactEnum.leopard, pactEnum.leopardPet
        }, new spellEnum[] {
                spellEnum.imprism, spellEnum.vitriolicOrb, spellEnum.daze, spellEnum.soundBlast, spellEnum.kamaitachi
        }, new float[] {
                0, 80f, 80f, 0, 0, 0, 0, 0
        }, new float[] {
                0, 3f, 3f, 0, 0, 0, 0, 0
        }, "nagaMage", "snkfolkChief", "towerY"),
        new enemy("Naga Shaman", new pactEnum[] {
                pactEnum.boa, pactEnum.snakefolk1, pactEnum.snakefolk2, pactEnum.leopard, pactEnum.leopardPet, pactEnum.griffon
        }, new spellEnum[] {
                spellEnum.imprism, spellEnum.vitriolicOrb, spellEnum.badBreath, spellEnum.swiftAsWind, spellEnum.daze
        }, new float[] {
                0, 80f, 80f, 0, 0, 0, 0, 0
        }, new float[] {
                0, 4f, 3f, 0, 0, 0, 0, 0
        }, "nagaMage", "snkfolkChief", "towerY"),
        new enemy("Il-Vec Extremist", new pactEnum[] {
                pactEnum.snowWolf, pactEnum.snowWolfPack, pactEnum.snowWolfPack, pactEnum.cultistL, pactEnum.cultist, pactEnum.cultist
        }, new spellEnum[] {
                spellEnum.baptise, spellEnum.silence, spellEnum.shennongsBlessing, spellEnum.spiritBomb, spellEnum.feedback
        }, new float[] {
                0, 80f, 0, 0, 0, 0, 0, 80f
        }, new float[] {
                0, 3f, 0, 0, 0, 0, 0, 3f
        }, "cultMage", "cultistChief", "towerYellow"),
        new enemy("Il-Vec Extremist", new pactEnum[] {
                pactEnum.snowWolfPack, pactEnum.snowWolfPack, pactEnum.lizardman2, pactEnum.cultistL, pactEnum.cultist, pactEnum.imp1
        }, new spellEnum[] {
                spellEnum.baptise, spellEnum.silence, spellEnum.manaBurn, spellEnum.deathFog, spellEnum.feedback
        }, new float[] {
                0, 80f, 0, 0, 0, 0, 0, 100f
        }, new float[] {
                0, 3f, 0, 0, 0, 0, 0, 4f
        }, "cultMage", "cultistChief", "towerYellow"),
        new enemy("Sixth House Loyalist", new pactEnum[] {
                pactEnum.boaPet, pactEnum.boaPet, pactEnum.snakefolk1, pactEnum.warDogPack, pactEnum.knight, pactEnum.squire
        }, new spellEnum[] {
                spellEnum.mindleech, spellEnum.curaga, spellEnum.counterspell, spellEnum.bladeStorm, spellEnum.xenophobia
        }, new float[] {
                0, 80f, 0, 0, 80f, 0, 0, 0
        }, new float[] {
                0, 3f, 0, 0, 3f, 0, 0, 0
        }, "frostQM", "paladinChief", "towerRed"),
        new enemy("Sixth House Loyalist", new pactEnum[] {
                pactEnum.boa, pactEnum.snakefolk1, pactEnum.snakefolk1, pactEnum.warDogPack, pactEnum.knight, pactEnum.knight
        }, new spellEnum[] {
                spellEnum.curaga, spellEnum.insight, spellEnum.spectralBlade, spellEnum.bladeStorm, spellEnum.xenophobia
        }, new float[] {
                0, 80f, 0, 0, 80f, 0, 0, 0
        }, new float[] {
                0, 3f, 0, 0, 4f, 0, 0, 0
        }, "frostQM", "paladinChief", "towerRed"),
        new enemy("Tropical Islander", new pactEnum[] {
                pactEnum.boa, pactEnum.lizardman1, pactEnum.lizardman2, pactEnum.viper2, pactEnum.sabertooth1, pactEnum.sabertooth1
        }, new spellEnum[] {
                spellEnum.waterWall, spellEnum.counterspell, spellEnum.yggdrasilsFruits, spellEnum.insectSwarm, spellEnum.entangle
        }, new float[] {
                0, 80f, 0, 0, 0, 80f, 0, 0
        }, new float[] {
                0, 3f, 0, 0, 0, 3f, 0, 0
        }, "nagaMage", "saberChief", "towerY"),
        new enemy("Tropical Islander", new pactEnum[] {
                pactEnum.snowWolfPack, pactEnum.lizardman2, pactEnum.lizardman3, pactEnum.antelope, pactEnum.sabertooth1, pactEnum.sabertooth2
        }, new spellEnum[] {
                spellEnum.waterWall, spellEnum.baptise, spellEnum.silence, spellEnum.yggdrasilsFruits, spellEnum.entangle
        }, new float[] {
                0, 80f, 0, 0, 0, 80f, 0, 0
        }, new float[] {
                0, 4f, 0, 0, 0, 3f, 0, 0
        }, "nagaMage", "saberChief", "towerY"),
        new enemy("Dragon Ranger", new pactEnum[] {
                pactEnum.harpy1, pactEnum.dragonfolk1, pactEnum.dragonfolk1, pactEnum.wolfPack, pactEnum.viper2, pactEnum.ranger
        }, new spellEnum[] {
                spellEnum.chainLightning, spellEnum.swiftAsWind, spellEnum.entangle, spellEnum.thornArmor, spellEnum.trollsBlood
        }, new float[] {
                0, 0, 80f, 0, 0, 80f, 0, 0
        }, new float[] {
                0, 0, 3f, 0, 0, 3f, 0, 0
        }, "draconisMage", "dfolkChief", "towerYellow"),
        new enemy("Dragon Ranger", new pactEnum[] {
                pactEnum.dragonfolk1, pactEnum.dragonfolk1, pactEnum.dragonfolk2, pactEnum.bison, pactEnum.ranger, pactEnum.ranger
        }, new spellEnum[] {
                spellEnum.chainLightning, spellEnum.sleep, spellEnum.electricJolt, spellEnum.web, spellEnum.trollsBlood
        }, new float[] {
                0, 0, 80f, 0, 0, 100f, 0, 0
        }, new float[] {
                0, 0, 3f, 0, 0, 4f, 0, 0
        }, "draconisMage", "dfolkChief", "towerYellow"),
        new enemy("Rigor Mortis", new pactEnum[] {
                pactEnum.harpy1, pactEnum.harpy2, pactEnum.leopard, pactEnum.ghoul1, pactEnum.ghoul2, pactEnum.watcher1
        }, new spellEnum[] {
                spellEnum.kamaitachi, spellEnum.daze, spellEnum.memoryLapse, spellEnum.horror, spellEnum.despondence
        }, new float[] {
                0, 0, 80f, 0, 0, 0, 80f, 0
        }, new float[] {
                0, 0, 3f, 0, 0, 0, 3f, 0
        }, "voidMage", "kiriChief", "towerClay"),
        new enemy("Rigor Mortis", new pactEnum[] {
                pactEnum.harpy2, pactEnum.leopard, pactEnum.leopardPet, pactEnum.ghoul2, pactEnum.ghoul2, pactEnum.templar1
        }, new spellEnum[] {
                spellEnum.kamaitachi, spellEnum.daze, spellEnum.dismiss, spellEnum.horror, spellEnum.despondence
        }, new float[] {
                0, 0, 80f, 0, 0, 0, 100f, 0
        }, new float[] {
                0, 0, 3f, 0, 0, 0, 4f, 0
        }, "voidMage", "kiriChief", "towerClay"),
        new enemy("Il-Siv Renegade", new pactEnum[] {
                pactEnum.templar1, pactEnum.templar1, pactEnum.watcher2, pactEnum.dragonbug1, pactEnum.dragonbug1, pactEnum.dragonbug2
        }, new spellEnum[] {
                spellEnum.powerSurge, spellEnum.globeOfInvulnerability, spellEnum.sling, spellEnum.slow, spellEnum.stoneskin,
        }, new float[] {
                0, 0, 0, 80f, 0, 0, 80f, 0
        }, new float[] {
                0, 0, 0, 3f, 0, 0, 3f, 0
        }, "voidMage", "templarChief", "towerYellow"),
        new enemy("Il-Siv Renegade", new pactEnum[] {
                pactEnum.templar1, pactEnum.templar2, pactEnum.watcher2, pactEnum.dragonbug1, pactEnum.dragonbug2, pactEnum.dragonbug3
        }, new spellEnum[] {
                spellEnum.powerSurge, spellEnum.globeOfInvulnerability, spellEnum.mindscrew, spellEnum.slow, spellEnum.stoneskin,
        }, new float[] {
                0, 0, 0, 100f, 0, 0, 100f, 0
        }, new float[] {
                0, 0, 0, 3f, 0, 0, 4f, 0
        }, "voidMage", "templarChief", "towerYellow"),
        new enemy("Dwarven Syndicate", new pactEnum[] {
                pactEnum.dwarf1, pactEnum.dwarf1, pactEnum.dwarf3, pactEnum.imp1, pactEnum.imp1, pactEnum.evilWatcher1
        }, new spellEnum[] {
                spellEnum.stoneskin, spellEnum.sandstorm, spellEnum.feedback, spellEnum.plagueBomb, spellEnum.chainBolts
        }, new float[] {
                0, 0, 0, 80f, 0, 0, 0, 80f
        }, new float[] {
                0, 0, 0, 3f, 0, 0, 0, 3f
        }, "dwarfMage", "dwarfChief", "towerClay"),
        new enemy("Dwarven Syndicate", new pactEnum[] {
                pactEnum.dwarf1, pactEnum.dwarf2, pactEnum.dwarf3, pactEnum.imp1, pactEnum.evilWatcher1, pactEnum.evilWatcher2
        }, new spellEnum[] {
                spellEnum.stoneskin, spellEnum.sandstorm, spellEnum.dampeningField, spellEnum.feedback, spellEnum.umbilicus
        }, new float[] {
                0, 0, 0, 80f, 0, 0, 0, 80f
        }, new float[] {
                0, 0, 0, 4f, 0, 0, 0, 3f
        }, "dwarfMage", "dwarfChief", "towerClay"),
        new enemy("Tree Hugger", new pactEnum[] {
                pactEnum.druid1, pactEnum.druid1, pactEnum.treefolk1, pactEnum.ghoul2, pactEnum.ghoul1, pactEnum.monk2
        }, new spellEnum[] {
                spellEnum.giantGrowth, spellEnum.barkskin, spellEnum.clarity, spellEnum.horror, spellEnum.dismiss
        }, new float[] {
                0, 0, 0, 0, 80f, 0, 80f, 0
        }, new float[] {
                0, 0, 0, 0, 3f, 0, 3f, 0
        }, "druidM", "rangerChief", "towerY"),
        new enemy("Tree Hugger", new pactEnum[] {
                pactEnum.druid1, pactEnum.treefolk1, pactEnum.treefolk1, pactEnum.ghoul2, pactEnum.watcher1, pactEnum.monk2
        }, new spellEnum[] {
                spellEnum.giantGrowth, spellEnum.forceOfGaia, spellEnum.barkskin, spellEnum.mindscrew, spellEnum.dismiss
        }, new float[] {
                0, 0, 0, 0, 80f, 0, 80f, 0
        }, new float[] {
                0, 0, 0, 0, 4f, 0, 3f, 0
        }, "druidM", "rangerChief", "towerY"),
        //Tier 4
        new enemy("Goblin Bandit", new pactEnum[] {
                pactEnum.tiger, pactEnum.tigerTamed, pactEnum.goblin2, pactEnum.goblin3, pactEnum.dragling, pactEnum.goblin3
        }, new spellEnum[] {
                spellEnum.firebolt, spellEnum.war, spellEnum.flameShield, spellEnum.fieryRain, spellEnum.flameMissiles
        }, new float[] {
                100f, 0, 0, 0, 0, 0, 0, 0
        }, new float[] {
                5, 0, 0, 0, 0, 0, 0, 0
        }, "gobMage", "goblinChief", "towerE"),
        new enemy("Glennian Raider", new pactEnum[] {
                pactEnum.lizardman1, pactEnum.lizardman2, pactEnum.lizardman2, pactEnum.lizardman3, pactEnum.lizardman3, pactEnum.troll
        }, new spellEnum[] {
                spellEnum.baptise, spellEnum.frostNova, spellEnum.imprism, spellEnum.silence, spellEnum.counterspell
        }, new float[] {
                0, 100f, 0, 0, 0, 0, 0, 0
        }, new float[] {
                0, 5f, 0, 0, 0, 0, 0, 0
        }, "nagaMage", "lizChief", "towerR2"),
        new enemy("Wild Harpy", new pactEnum[] {
                pactEnum.harpy2, pactEnum.harpy2, pactEnum.harpy3, pactEnum.griffon, pactEnum.griffon, pactEnum.griffonElder
        }, new spellEnum[] {
                spellEnum.daze, spellEnum.chainLightning, spellEnum.memoryLapse, spellEnum.swiftAsWind, spellEnum.eightMaidens
        }, new float[] {
                0, 0, 100f, 0, 0, 0, 0, 0
        }, new float[] {
                0, 0, 5f, 0, 0, 0, 0, 0
        }, "harpyMage", "harpyChief", "towerE"),
        new enemy("Dragonbug Swarm", new pactEnum[] {
                pactEnum.dragonbug2, pactEnum.dragonbug2, pactEnum.dragonbug3, pactEnum.wildebeest, pactEnum.wildebeest, pactEnum.wildebeestPack
        }, new spellEnum[] {
                spellEnum.stoneskin, spellEnum.luBansBlessing, spellEnum.manaBloom, spellEnum.eruption, spellEnum.petrify
        }, new float[] {
                0, 0, 0, 100f, 0, 0, 0, 0
        }, new float[] {
                0, 0, 0, 5f, 0, 0, 0, 0
        }, "dwarfMage", "dbugChief", "towerE"),
        new enemy("Rebel Militia", new pactEnum[] {
                pactEnum.militia, pactEnum.warDogPack, pactEnum.warDogPack, pactEnum.archer1, pactEnum.archer1, pactEnum.archer2
        }, new spellEnum[] {
                spellEnum.blind, spellEnum.spectralBlade, spellEnum.bladeStorm, spellEnum.ironBody, spellEnum.martyr
        }, new float[] {
                0, 0, 0, 0, 100f, 0, 0, 0
        }, new float[] {
                0, 0, 0, 0, 5f, 0, 0, 0
        }, "enVekMage", "squireChief", "towerR"),
        new enemy("Sabertooth Hunter", new pactEnum[] {
                pactEnum.viper2, pactEnum.wolf, pactEnum.wolfPack, pactEnum.wolfPack, pactEnum.sabertooth2, pactEnum.sabertooth2
        }, new spellEnum[] {
                spellEnum.giantGrowth, spellEnum.entangle, spellEnum.barkskin, spellEnum.thornArmor, spellEnum.forceOfGaia
        }, new float[] {
                0, 0, 0, 0, 0, 100f, 0, 0
        }, new float[] {
                0, 0, 0, 0, 0, 5f, 0, 0
        }, "druidM", "saberChief", "towerR2"),
        new enemy("Monk Apostate", new pactEnum[] {
                pactEnum.monk1, pactEnum.monk2, pactEnum.monk2, pactEnum.monk3, pactEnum.watcher1, pactEnum.drakeIllus
        }, new spellEnum[] {
                spellEnum.dismiss, spellEnum.horror, spellEnum.unsummon, spellEnum.mindscrew, spellEnum.clarity
        }, new float[] {
                0, 0, 0, 0, 0, 0, 100f, 0
        }, new float[] {
                0, 0, 0, 0, 0, 0, 5f, 0
        }, "voidMage", "monkChief", "towerR"),
        new enemy("Werewolf", new pactEnum[] {
                pactEnum.cultistL, pactEnum.cultist, pactEnum.evilWatcher1, pactEnum.werewolf1, pactEnum.werewolf1, pactEnum.werewolf2
        }, new spellEnum[] {
                spellEnum.spiritBomb, spellEnum.feedback, spellEnum.siphoningMist, spellEnum.arcaneArchon, spellEnum.reflectingShield
        }, new float[] {
                0, 0, 0, 0, 0, 0, 0, 100f
        }, new float[] {
                0, 0, 0, 0, 0, 0, 0, 5f
        }, "cultMage", "wwolfChief", "towerR2"),
        new enemy("Dastard Vulgaria", new pactEnum[] {
                pactEnum.koboldVet, pactEnum.orcWarlord, pactEnum.dragling, pactEnum.evilWatcher1, pactEnum.evilWatcher2, pactEnum.werewolf2
        }, new spellEnum[] {
                spellEnum.flameMissiles, spellEnum.manaBarbs, spellEnum.deathlessFrenzy, spellEnum.deathFog, spellEnum.siphoningMist
        }, new float[] {
                80f, 0, 0, 0, 0, 0, 0, 100f
        }, new float[] {
                4f, 0, 0, 0, 0, 0, 0, 4f
        }, "gobMage", "koboldChief", "towerRed"),
        new enemy("Dragon Disciple", new pactEnum[] {
                pactEnum.draglingMad, pactEnum.dragling, pactEnum.wyvern, pactEnum.monk2, pactEnum.monk2, pactEnum.drakeIllus
        }, new spellEnum[] {
                spellEnum.oneWithFire, spellEnum.bloodlust, spellEnum.dismiss, spellEnum.dissipate, spellEnum.clarity
        }, new float[] {
                120f, 0, 0, 0, 0, 0, 80f, 0
        }, new float[] {
                5f, 0, 0, 0, 0, 0, 3f, 0
        }, "gobMage", "monkChief", "towerClay"),
        new enemy("Orcish Horde", new pactEnum[] {
                pactEnum.orc, pactEnum.tiger, pactEnum.orcWarlord, pactEnum.dragonbug2, pactEnum.golemClay, pactEnum.golemRock
        }, new spellEnum[] {
                spellEnum.flameMissiles, spellEnum.bloodlust, spellEnum.stoneskin, spellEnum.slow, spellEnum.meteorStrike
        }, new float[] {
                100f, 0, 0, 120f, 0, 0, 0, 0
        }, new float[] {
                4f, 0, 0, 4f, 0, 0, 0, 0
        }, "OrcShamen", "orcChief", "towerRed"),
        new enemy("Naga Shaman", new pactEnum[] {
                pactEnum.snakefolk1, pactEnum.snakefolk1, pactEnum.snakefolk2, pactEnum.leopardPet, pactEnum.griffon, pactEnum.griffonElder
        }, new spellEnum[] {
                spellEnum.imprism, spellEnum.iceSpikes, spellEnum.daze, spellEnum.swiftAsWind, spellEnum.eightMaidens
        }, new float[] {
                0, 80f, 100f, 0, 0, 0, 0, 0
        }, new float[] {
                0, 4f, 4f, 0, 0, 0, 0, 0
        }, "nagaMage", "snkfolkChief", "towerY"),
        new enemy("Il-Vec Extremist", new pactEnum[] {
                pactEnum.chimera, pactEnum.snowWolfPack, pactEnum.lizardman2, pactEnum.troll, pactEnum.cultistL, pactEnum.cultist
        }, new spellEnum[] {
                spellEnum.baptise, spellEnum.silence, spellEnum.shennongsBlessing, spellEnum.deathFog, spellEnum.feedback
        }, new float[] {
                0, 80f, 0, 0, 0, 0, 0, 120f
        }, new float[] {
                0, 4f, 0, 0, 0, 0, 0, 4f
        }, "cultMage", "cultistChief", "towerYellow"),
        new enemy("Sixth House Loyalist", new pactEnum[] {
                pactEnum.snakefolk1, pactEnum.snakefolk1, pactEnum.snakefolk2, pactEnum.archer1, pactEnum.knight, pactEnum.paladin
        }, new spellEnum[] {
                spellEnum.curaga, spellEnum.aquaVitae, spellEnum.counterspell, spellEnum.bladeStorm, spellEnum.ironBody
        }, new float[] {
                0, 80f, 0, 0, 100f, 0, 0, 0
        }, new float[] {
                0, 4f, 0, 0, 4f, 0, 0, 0
        }, "frostQM", "paladinChief", "towerRed"),
        new enemy("Tropical Islander", new pactEnum[] {
                pactEnum.lizardman2, pactEnum.lizardman3, pactEnum.troll, pactEnum.wolfPack, pactEnum.wolfPack, pactEnum.sabertooth2
        }, new spellEnum[] {
                spellEnum.waterWall, spellEnum.counterspell, spellEnum.yggdrasilsFruits, spellEnum.insectSwarm, spellEnum.entangle
        }, new float[] {
                0, 100f, 0, 0, 0, 80f, 0, 0
        }, new float[] {
                0, 5f, 0, 0, 0, 3f, 0, 0
        }, "nagaMage", "saberChief", "towerY"),
        new enemy("Dragon Ranger", new pactEnum[] {
                pactEnum.dragonfolk2, pactEnum.dragonfolk2, pactEnum.dragonfolk3, pactEnum.antelope, pactEnum.ranger, pactEnum.ranger
        }, new spellEnum[] {
                spellEnum.chainLightning, spellEnum.swiftAsWind, spellEnum.entangle, spellEnum.thornArmor, spellEnum.forceOfGaia
        }, new float[] {
                0, 0, 80f, 0, 0, 100f, 0, 0
        }, new float[] {
                0, 0, 4f, 0, 0, 4f, 0, 0
        }, "draconisMage", "dfolkChief", "towerYellow"),
        new enemy("Rigor Mortis", new pactEnum[] {
                pactEnum.leopard, pactEnum.leopardPet, pactEnum.kiriAssassin, pactEnum.ghoul1, pactEnum.ghoul2, pactEnum.templar2
        }, new spellEnum[] {
                spellEnum.kamaitachi, spellEnum.daze, spellEnum.memoryLapse, spellEnum.nightmare, spellEnum.despondence
        }, new float[] {
                0, 0, 80f, 0, 0, 0, 100f, 0
        }, new float[] {
                0, 0, 3f, 0, 0, 0, 5f, 0
        }, "voidMage", "kiriChief", "towerClay"),
        new enemy("Il-Siv Renegade", new pactEnum[] {
                pactEnum.templar2, pactEnum.watcher1, pactEnum.manticore, pactEnum.dragonbug2, pactEnum.dragonbug3, pactEnum.ogre
        }, new spellEnum[] {
                spellEnum.powerSurge, spellEnum.holyLight, spellEnum.sling, spellEnum.magmaBlast, spellEnum.stoneskin,
        }, new float[] {
                0, 0, 0, 100f, 0, 0, 120f, 0
        }, new float[] {
                0, 0, 0, 4f, 0, 0, 4f, 0
        }, "voidMage", "templarChief", "towerYellow"),
        new enemy("Dwarven Syndicate", new pactEnum[] {
                pactEnum.dwarf1, pactEnum.dwarf2, pactEnum.golemRock, pactEnum.imp1, pactEnum.cultistL, pactEnum.cultist
        }, new spellEnum[] {
                spellEnum.stoneskin, spellEnum.meteorStrike, spellEnum.siphoningMist, spellEnum.feedback, spellEnum.deathFog
        }, new float[] {
                0, 0, 0, 120f, 0, 0, 0, 80f
        }, new float[] {
                0, 0, 0, 5f, 0, 0, 0, 3f
        }, "dwarfMage", "dwarfChief", "towerClay"),
        new enemy("Tree Hugger", new pactEnum[] {
                pactEnum.druid2, pactEnum.treefolk1, pactEnum.treefolk2, pactEnum.watcher1, pactEnum.watcher1, pactEnum.monk3
        }, new spellEnum[] {
                spellEnum.giantGrowth, spellEnum.forceOfGaia, spellEnum.dissipate, spellEnum.mindscrew, spellEnum.despondence
        }, new float[] {
                0, 0, 0, 0, 140f, 0, 100f, 0
        }, new float[] {
                0, 0, 0, 0, 5f, 0, 3f, 0
        }, "druidM", "rangerChief", "towerY"),
        new enemy("Draconis Legion", new pactEnum[] {
                pactEnum.goblin2, pactEnum.dragling, pactEnum.dragling, pactEnum.dragonfolk1, pactEnum.dragonfolk2, pactEnum.griffon
        }, new spellEnum[] {
                spellEnum.flameMissiles, spellEnum.firePillars, spellEnum.fierceAsFlame, spellEnum.invisibility, spellEnum.chainLightning
        }, new float[] {
                100f, 0, 80f, 0, 0, 0, 0, 0
        }, new float[] {
                4f, 0, 3f, 0, 0, 0, 0, 0
        }, "draconisMage", "dfolkChief", "towerBlue"),
        new enemy("Draconis Legion", new pactEnum[] {
                pactEnum.goblin2, pactEnum.dragling, pactEnum.draglingMad, pactEnum.dragonfolk2, pactEnum.dragonfolk2, pactEnum.griffonElder
        }, new spellEnum[] {
                spellEnum.flameMissiles, spellEnum.firePillars, spellEnum.daze, spellEnum.swiftAsWind, spellEnum.chainLightning
        }, new float[] {
                100f, 0, 100f, 0, 0, 0, 0, 0
        }, new float[] {
                4f, 0, 4f, 0, 0, 0, 0, 0
        }, "draconisMage", "dfolkChief", "towerBlue"),
        new enemy("Orcish League", new pactEnum[] {
                pactEnum.goblin2, pactEnum.orc, pactEnum.orc, pactEnum.warDog, pactEnum.warDogPack, pactEnum.warDogPack
        }, new spellEnum[] {
                spellEnum.deathlessFrenzy, spellEnum.disintegrate, spellEnum.memoryLapse, spellEnum.swiftAsWind, spellEnum.blink
        }, new float[] {
                100f, 0, 0, 0, 80f, 0, 0, 0
        }, new float[] {
                4f, 0, 0, 0, 3f, 0, 0, 0
        }, "OrcShamen", "orcChief", "towerClay2"),
        new enemy("Orcish League", new pactEnum[] {
                pactEnum.tiger, pactEnum.orc, pactEnum.orcWarlord, pactEnum.warDogPack, pactEnum.warDogPack, pactEnum.priest1
        }, new spellEnum[] {
                spellEnum.war, spellEnum.deathlessFrenzy, spellEnum.manaBarbs, spellEnum.swiftAsWind, spellEnum.blink
        }, new float[] {
                100f, 0, 0, 0, 80f, 0, 0, 0
        }, new float[] {
                4f, 0, 0, 0, 4f, 0, 0, 0
        }, "OrcShamen", "orcChief", "towerClay2"),
        new enemy("Naga Mystic", new pactEnum[] {
                pactEnum.snakefolk1, pactEnum.snakefolk1, pactEnum.troll, pactEnum.watcher1, pactEnum.watcher1, pactEnum.templar1
        }, new spellEnum[] {
                spellEnum.waterWall, spellEnum.counterspell, spellEnum.mindscrew, spellEnum.powerSurge, spellEnum.unsummon
        }, new float[] {
                0, 100f, 0, 0, 0, 0, 80f, 0
        }, new float[] {
                0, 4f, 0, 0, 0, 0, 3f, 0
        }, "nagaMage", "snkfolkChief", "towerBlue"),
        new enemy("Naga Mystic", new pactEnum[] {
                pactEnum.snakefolk1, pactEnum.snakefolk2, pactEnum.snakefolk3, pactEnum.watcher1, pactEnum.watcher1, pactEnum.templar2
        }, new spellEnum[] {
                spellEnum.frostShield, spellEnum.counterspell, spellEnum.silence, spellEnum.dismiss, spellEnum.unsummon
        }, new float[] {
                0, 100f, 0, 0, 0, 0, 100f, 0
        }, new float[] {
                0, 4f, 0, 0, 0, 0, 4f, 0
        }, "nagaMage", "snkfolkChief", "towerBlue"),
        new enemy("Tathamet Revivalist", new pactEnum[] {
                pactEnum.griffon, pactEnum.griffon, pactEnum.griffonElder, pactEnum.militia, pactEnum.knight, pactEnum.squire
        }, new spellEnum[] {
                spellEnum.ironBody, spellEnum.bladeStorm, spellEnum.daze, spellEnum.memoryLapse, spellEnum.eightMaidens
        }, new float[] {
                0, 0, 100f, 0, 80f, 0, 0, 0
        }, new float[] {
                0, 0, 4f, 0, 3f, 0, 0, 0
        }, "enVekMage", "paladinChief", "towerStick"),
        new enemy("Tathamet Revivalist", new pactEnum[] {
                pactEnum.griffon, pactEnum.griffonElder, pactEnum.dragonfolk2, pactEnum.knight, pactEnum.squire, pactEnum.paladin
        }, new spellEnum[] {
                spellEnum.phoenixDown, spellEnum.ironBody, spellEnum.martyr, spellEnum.chainLightning, spellEnum.etherealArmor
        }, new float[] {
                0, 0, 100f, 0, 100f, 0, 0, 0
        }, new float[] {
                0, 0, 4f, 0, 4f, 0, 0, 0
        }, "enVekMage", "paladinChief", "towerStick"),
        new enemy("Golem Maniac", new pactEnum[] {
                pactEnum.golemClay, pactEnum.golemClay, pactEnum.dwarf2, pactEnum.priest1, pactEnum.priest1, pactEnum.archer1
        }, new spellEnum[] {
                spellEnum.stoneskin, spellEnum.bury, spellEnum.valor, spellEnum.blind, spellEnum.spectralBlade
        }, new float[] {
                0, 0, 0, 100f, 80f, 0, 0, 0
        }, new float[] {
                0, 0, 0, 4f, 3f, 0, 0, 0
        }, "enVekMage", "gargChief", "towerGrand"),
        new enemy("Golem Maniac", new pactEnum[] {
                pactEnum.golemClay, pactEnum.golemRock, pactEnum.dwarf2, pactEnum.priest1, pactEnum.archer1, pactEnum.archer1
        }, new spellEnum[] {
                spellEnum.entomb, spellEnum.petrify, spellEnum.rockHalo, spellEnum.lifelink, spellEnum.spectralBlade
        }, new float[] {
                0, 0, 0, 120f, 80f, 0, 0, 0
        }, new float[] {
                0, 0, 0, 5f, 3f, 0, 0, 0
        }, "enVekMage", "gargChief", "towerGrand"),
        new enemy("Nephilim Cult", new pactEnum[] {
                pactEnum.dwarf2, pactEnum.dwarf3, pactEnum.golemClay, pactEnum.ranger, pactEnum.antelope, pactEnum.treefolk1
        }, new spellEnum[] {
                spellEnum.meteorStrike, spellEnum.eruption, spellEnum.thornArmor, spellEnum.insectSwarm, spellEnum.entangle
        }, new float[] {
                0, 0, 0, 100f, 0, 80f, 0, 0
        }, new float[] {
                0, 0, 0, 4f, 0, 3f, 0, 0
        }, "dwarfMage", "dwarfChief", "towerClay2"),
        new enemy("Nephilim Cult", new pactEnum[] {
                pactEnum.dwarf2, pactEnum.dwarf3, pactEnum.golemRock, pactEnum.ranger, pactEnum.bison, pactEnum.treefolk1
        }, new spellEnum[] {
                spellEnum.meteorStrike, spellEnum.eruption, spellEnum.petrify, spellEnum.insectSwarm, spellEnum.barbedVines
        }, new float[] {
                0, 0, 0, 120f, 0, 100f, 0, 0
        }, new float[] {
                0, 0, 0, 4f, 0, 4f, 0, 0
        }, "dwarfMage", "dwarfChief", "towerClay2"),
        new enemy("Rogue Gargoyle", new pactEnum[] {
                pactEnum.warDogPack, pactEnum.priest1, pactEnum.gargoyle1, pactEnum.imp1, pactEnum.imp1, pactEnum.werewolf2
        }, new spellEnum[] {
                spellEnum.bladeStorm, spellEnum.valor, spellEnum.siphoningMist, spellEnum.manaBurn, spellEnum.arcaneArchon
        }, new float[] {
                0, 0, 0, 0, 80f, 0, 0, 100f
        }, new float[] {
                0, 0, 0, 0, 3f, 0, 0, 4f
        }, "gargMage", "gargChief", "towerGrand"),
        new enemy("Rogue Gargoyle", new pactEnum[] {
                pactEnum.warDogPack, pactEnum.warDogPack, pactEnum.gargoyle2, pactEnum.imp1, pactEnum.imp1, pactEnum.werewolf1
        }, new spellEnum[] {
                spellEnum.crusade, spellEnum.bladeStorm, spellEnum.circleOfProtection, spellEnum.manaBurn, spellEnum.shadowMirror
        }, new float[] {
                0, 0, 0, 0, 120f, 0, 0, 100f
        }, new float[] {
                0, 0, 0, 0, 5f, 0, 0, 3f
        }, "gargMage", "gargChief", "towerGrand"),
        new enemy("Dark Druid", new pactEnum[] {
                pactEnum.ranger, pactEnum.wolfPack, pactEnum.druid1, pactEnum.imp1, pactEnum.werewolf2, pactEnum.werewolf1
        }, new spellEnum[] {
                spellEnum.peashot, spellEnum.forceOfGaia, spellEnum.arcaneArchon, spellEnum.umbilicus, spellEnum.manaShell
        }, new float[] {
                0, 0, 0, 0, 0, 80f, 0, 100f
        }, new float[] {
                0, 0, 0, 0, 0, 3f, 0, 4f
        }, "druidM", "druidChief", "towerStick"),
        new enemy("Dark Druid", new pactEnum[] {
                pactEnum.wolfPack, pactEnum.druid1, pactEnum.druid1, pactEnum.imp1, pactEnum.werewolf2, pactEnum.werewolf1
        }, new spellEnum[] {
                spellEnum.gatlingPeashot, spellEnum.forceOfGaia, spellEnum.insectSwarm, spellEnum.umbilicus, spellEnum.soulTrap
        }, new float[] {
                0, 0, 0, 0, 0, 100f, 0, 100f
        }, new float[] {
                0, 0, 0, 0, 0, 4f, 0, 4f
        }, "druidM", "druidChief", "towerStick"),
        new enemy("Doomsayer", new pactEnum[] {
                pactEnum.koboldVet, pactEnum.draglingMad, pactEnum.leopard, pactEnum.leopardPet, pactEnum.dwarf3, pactEnum.golemRock
        }, new spellEnum[] {
                spellEnum.flameMissiles, spellEnum.daze, spellEnum.chainLightning, spellEnum.petrify, spellEnum.stoneskin
        }, new float[] {
                80f, 0, 60f, 120f, 0, 0, 0, 0
        }, new float[] {
                3f, 0, 2f, 3f, 0, 0, 0, 0
        }, "dwarfMage", "kiriChief", "towerClay2"),
        new enemy("Everwinter Knight", new pactEnum[] {
                pactEnum.snakefolk1, pactEnum.snakefolk3, pactEnum.griffon, pactEnum.leopardPet, pactEnum.knight, pactEnum.squire
        }, new spellEnum[] {
                spellEnum.imprism, spellEnum.iceSpikes, spellEnum.blink, spellEnum.eightMaidens, spellEnum.ironBody
        }, new float[] {
                0, 80f, 100f, 0, 80f, 0, 0, 0
        }, new float[] {
                0, 3f, 3f, 0, 2f, 0, 0, 0
        }, "gargMage", "paladinChief", "towerGrand"),
        new enemy("East Marsh Order", new pactEnum[] {
                pactEnum.dwarf1, pactEnum.dwarf3, pactEnum.ranger, pactEnum.ranger, pactEnum.monk2, pactEnum.wizV
        }, new spellEnum[] {
                spellEnum.slow, spellEnum.stoneskin, spellEnum.forceOfGaia, spellEnum.horror, spellEnum.clarity
        }, new float[] {
                0, 0, 0, 100f, 0, 80f, 100f, 0
        }, new float[] {
                0, 0, 0, 3f, 0, 2f, 3f, 0
        }, "druidM", "dwarfChief", "towerClay2"),
        new enemy("Faustus Collective", new pactEnum[] {
                pactEnum.dragling, pactEnum.draglingMad, pactEnum.archer1, pactEnum.priest1, pactEnum.imp1, pactEnum.evilWatcher2
        }, new spellEnum[] {
                spellEnum.flameMissiles, spellEnum.inferno, spellEnum.phoenixDown, spellEnum.banishOutsider, spellEnum.despair
        }, new float[] {
                100f, 0, 0, 0, 80f, 0, 0, 100f
        }, new float[] {
                3f, 0, 0, 0, 2f, 0, 0, 3f
        }, "cultMage", "cultistChief", "towerStick"),
        new enemy("Diluvian Zealot", new pactEnum[] {
                pactEnum.lizardman3, pactEnum.troll, pactEnum.viper2, pactEnum.sabertooth1, pactEnum.cultistL, pactEnum.cultist
        }, new spellEnum[] {
                spellEnum.vitriolicOrb, spellEnum.commandBeast, spellEnum.insectSwarm, spellEnum.reflectingShield, spellEnum.shadowMirror
        }, new float[] {
                0, 100f, 0, 0, 0, 80f, 0, 100f
        }, new float[] {
                0, 3f, 0, 0, 0, 2f, 0, 3f
        }, "frostQM", "lizChief", "towerBlue"),
        //Tier 5
        new enemy("Dastard Vulgaria", new pactEnum[] {
                pactEnum.koboldVet, pactEnum.orcWarlord, pactEnum.fireElemental, pactEnum.evilWatcher1, pactEnum.evilWatcher2, pactEnum.werewolf1
        }, new spellEnum[] {
                spellEnum.flameMissiles, spellEnum.deathlessFrenzy, spellEnum.arcaneArchon, spellEnum.deathFog, spellEnum.siphoningMist
        }, new float[] {
                120f, 0, 0, 0, 0, 0, 0, 100f
        }, new float[] {
                4f, 0, 0, 0, 0, 0, 0, 5f
        }, "gobMage", "koboldChief", "towerRed"),
        new enemy("Dragon Disciple", new pactEnum[] {
                pactEnum.draglingMad, pactEnum.fireElemental, pactEnum.wyvern, pactEnum.monk2, pactEnum.monk3, pactEnum.drakeIllus
        }, new spellEnum[] {
                spellEnum.oneWithFire, spellEnum.bloodlust, spellEnum.conflagration, spellEnum.dissipate, spellEnum.unsummon
        }, new float[] {
                120f, 0, 0, 0, 0, 0, 100f, 0
        }, new float[] {
                5f, 0, 0, 0, 0, 0, 4f, 0
        }, "gobMage", "monkChief", "towerClay"),
        new enemy("Orcish Horde", new pactEnum[] {
                pactEnum.orc, pactEnum.orcWarlord, pactEnum.wyvern, pactEnum.dragonbug2, pactEnum.golemRock, pactEnum.earthElemental
        }, new spellEnum[] {
                spellEnum.flameMissiles, spellEnum.bloodlust, spellEnum.disintegrate, spellEnum.stoneskin, spellEnum.rockHalo
        }, new float[] {
                100f, 0, 0, 120f, 0, 0, 0, 0
        }, new float[] {
                5f, 0, 0, 4f, 0, 0, 0, 0
        }, "OrcShamen", "orcChief", "towerRed"),
        new enemy("Naga Shaman", new pactEnum[] {
                pactEnum.snakefolk1, pactEnum.snakefolk2, pactEnum.snakefolk3, pactEnum.griffon, pactEnum.griffonElder, pactEnum.kiriAssassin
        }, new spellEnum[] {
                spellEnum.imprism, spellEnum.iceSpikes, spellEnum.badBreath, spellEnum.swiftAsWind, spellEnum.eightMaidens
        }, new float[] {
                0, 100f, 100f, 0, 0, 0, 0, 0
        }, new float[] {
                0, 5f, 4f, 0, 0, 0, 0, 0
        }, "nagaMage", "snkfolkChief", "towerY"),
        new enemy("Il-Vec Extremist", new pactEnum[] {
                pactEnum.chimera, pactEnum.lizardman2, pactEnum.troll, pactEnum.snowQueen, pactEnum.cultistL, pactEnum.imp1
        }, new spellEnum[] {
                spellEnum.baptise, spellEnum.silence, spellEnum.siphoningMist, spellEnum.deathFog, spellEnum.feedback
        }, new float[] {
                0, 100f, 0, 0, 0, 0, 0, 120f
        }, new float[] {
                0, 4f, 0, 0, 0, 0, 0, 5f
        }, "cultMage", "cultistChief", "towerYellow"),
        new enemy("Sixth House Loyalist", new pactEnum[] {
                pactEnum.snakefolk1, pactEnum.snakefolk2, pactEnum.waterElemental, pactEnum.archer1, pactEnum.paladin, pactEnum.gargoyle3
        }, new spellEnum[] {
                spellEnum.aquaVitae, spellEnum.counterspell, spellEnum.dominate, spellEnum.bladeStorm, spellEnum.ironBody
        }, new float[] {
                0, 120f, 0, 0, 120f, 0, 0, 0
        }, new float[] {
                0, 4f, 0, 0, 5f, 0, 0, 0
        }, "frostQM", "paladinChief", "towerRed"),
        new enemy("Tropical Islander", new pactEnum[] {
                pactEnum.snakefolk1, pactEnum.lizardman3, pactEnum.troll, pactEnum.treefolk1, pactEnum.viper2, pactEnum.sabertooth2
        }, new spellEnum[] {
                spellEnum.waterWall, spellEnum.mindControl, spellEnum.silence, spellEnum.commandBeast, spellEnum.entangle
        }, new float[] {
                0, 100f, 0, 0, 0, 80f, 0, 0
        }, new float[] {
                0, 5f, 0, 0, 0, 4f, 0, 0
        }, "nagaMage", "saberChief", "towerY"),
        new enemy("Dragon Ranger", new pactEnum[] {
                pactEnum.dragonfolk2, pactEnum.dragonfolk3, pactEnum.drake, pactEnum.antelope, pactEnum.druid1, pactEnum.ranger
        }, new spellEnum[] {
                spellEnum.chainLightning, spellEnum.blink, spellEnum.electricJolt, spellEnum.web, spellEnum.forceOfGaia
        }, new float[] {
                0, 0, 100f, 0, 0, 100f, 0, 0
        }, new float[] {
                0, 0, 5f, 0, 0, 4f, 0, 0
        }, "draconisMage", "dfolkChief", "towerYellow"),
        new enemy("Rigor Mortis", new pactEnum[] {
                pactEnum.leopardPet, pactEnum.dragonfolk2, pactEnum.kiriAssassin, pactEnum.ghoul2, pactEnum.ghoul2, pactEnum.wizV
        }, new spellEnum[] {
                spellEnum.chainLightning, spellEnum.daze, spellEnum.dismiss, spellEnum.nightmare, spellEnum.despondence
        }, new float[] {
                0, 0, 80f, 0, 0, 0, 100f, 0
        }, new float[] {
                0, 0, 4f, 0, 0, 0, 5f, 0
        }, "voidMage", "kiriChief", "towerClay"),
        new enemy("Il-Siv Renegade", new pactEnum[] {
                pactEnum.templar2, pactEnum.templar2, pactEnum.drakeIllus, pactEnum.wildebeest, pactEnum.wildebeestPack, pactEnum.earthElemental
        }, new spellEnum[] {
                spellEnum.powerSurge, spellEnum.holyLight, spellEnum.mindscrew, spellEnum.petrify, spellEnum.stoneskin,
        }, new float[] {
                0, 0, 0, 120f, 0, 0, 100f, 0
        }, new float[] {
                0, 0, 0, 5f, 0, 0, 4f, 0
        }, "voidMage", "templarChief", "towerYellow"),
        new enemy("Dwarven Syndicate", new pactEnum[] {
                pactEnum.dwarf2, pactEnum.dwarf3, pactEnum.wurmLesser, pactEnum.imp1, pactEnum.evilWatcher1, pactEnum.golemS
        }, new spellEnum[] {
                spellEnum.stoneskin, spellEnum.meteorStrike, spellEnum.petrify, spellEnum.siphoningMist, spellEnum.shadowMirror
        }, new float[] {
                0, 0, 0, 100f, 0, 0, 0, 100f
        }, new float[] {
                0, 0, 0, 5f, 0, 0, 0, 4f
        }, "dwarfMage", "dwarfChief", "towerClay"),
        new enemy("Tree Hugger", new pactEnum[] {
                pactEnum.druid2, pactEnum.treefolk2, pactEnum.treefolk2, pactEnum.watcher2, pactEnum.drakeIllus, pactEnum.monk3
        }, new spellEnum[] {
                spellEnum.forceOfGaia, spellEnum.gatlingPeashot, spellEnum.insectSwarm, spellEnum.dissipate, spellEnum.despondence
        }, new float[] {
                0, 0, 0, 0, 140f, 0, 100f, 0
        }, new float[] {
                0, 0, 0, 0, 6f, 0, 3f, 0
        }, "druidM", "rangerChief", "towerY"),
        new enemy("Draconis Legion", new pactEnum[] {
                pactEnum.draglingMad, pactEnum.dragling, pactEnum.wyvern, pactEnum.dragonfolk2, pactEnum.dragonfolk2, pactEnum.dragonfolk3
        }, new spellEnum[] {
                spellEnum.flameMissiles, spellEnum.fierceAsFlame, spellEnum.war, spellEnum.chainLightning, spellEnum.etherealArmor
        }, new float[] {
                120f, 0, 100f, 0, 0, 0, 0, 0
        }, new float[] {
                5f, 0, 4f, 0, 0, 0, 0, 0
        }, "draconisMage", "dfolkChief", "towerBlue"),
        new enemy("Orcish League", new pactEnum[] {
                pactEnum.orc, pactEnum.orcWarlord, pactEnum.wyvern, pactEnum.warDogPack, pactEnum.warDogPack, pactEnum.priest1
        }, new spellEnum[] {
                spellEnum.war, spellEnum.disintegrate, spellEnum.memoryLapse, spellEnum.eightMaidens, spellEnum.blink
        }, new float[] {
                120f, 0, 0, 0, 100f, 0, 0, 0
        }, new float[] {
                5f, 0, 0, 0, 4f, 0, 0, 0
        }, "OrcShamen", "orcChief", "towerClay2"),
        new enemy("Naga Mystic", new pactEnum[] {
                pactEnum.snakefolk2, pactEnum.snakefolk3, pactEnum.snowQueen, pactEnum.watcher1, pactEnum.watcher2, pactEnum.manticore
        }, new spellEnum[] {
                spellEnum.frostShield, spellEnum.silence, spellEnum.mindscrew, spellEnum.powerSurge, spellEnum.unsummon
        }, new float[] {
                0, 100f, 0, 0, 0, 0, 120f, 0
        }, new float[] {
                0, 4f, 0, 0, 0, 0, 5f, 0
        }, "nagaMage", "snkfolkChief", "towerBlue"),
        new enemy("Tathamet Revivalist", new pactEnum[] {
                pactEnum.griffonElder, pactEnum.griffonElder, pactEnum.dragonfolk3, pactEnum.knight, pactEnum.paladin, pactEnum.gargoyle1
        }, new spellEnum[] {
                spellEnum.phoenixDown, spellEnum.crusade, spellEnum.daze, spellEnum.memoryLapse, spellEnum.eightMaidens
        }, new float[] {
                0, 0, 100f, 0, 120f, 0, 0, 0
        }, new float[] {
                0, 0, 4f, 0, 5f, 0, 0, 0
        }, "enVekMage", "paladinChief", "towerStick"),
        new enemy("Golem Maniac", new pactEnum[] {
                pactEnum.golemClay, pactEnum.golemRock, pactEnum.golemRock, pactEnum.archer1, pactEnum.archer2, pactEnum.priest2
        }, new spellEnum[] {
                spellEnum.entomb, spellEnum.meteorStrike, spellEnum.valor, spellEnum.circleOfProtection, spellEnum.infiniteBladeWorks
        }, new float[] {
                0, 0, 0, 120f, 100f, 0, 0, 0
        }, new float[] {
                0, 0, 0, 5f, 4f, 0, 0, 0
        }, "enVekMage", "gargChief", "towerGrand"),
        new enemy("Nephilim Cult", new pactEnum[] {
                pactEnum.dwarf2, pactEnum.dwarf2, pactEnum.earthElemental, pactEnum.ranger, pactEnum.antelope, pactEnum.treefolk2
        }, new spellEnum[] {
                spellEnum.meteorStrike, spellEnum.earthquake, spellEnum.thornArmor, spellEnum.insectSwarm, spellEnum.entangle
        }, new float[] {
                0, 0, 0, 120f, 0, 140f, 0, 0
        }, new float[] {
                0, 0, 0, 4f, 0, 5f, 0, 0
        }, "dwarfMage", "dwarfChief", "towerClay2"),
        new enemy("Rogue Gargoyle", new pactEnum[] {
                pactEnum.archer1, pactEnum.gargoyle1, pactEnum.gargoyle2, pactEnum.imp1, pactEnum.evilWatcher1, pactEnum.evilWatcher2
        }, new spellEnum[] {
                spellEnum.crusade, spellEnum.dominate, spellEnum.siphoningMist, spellEnum.manaBurn, spellEnum.shadowMirror
        }, new float[] {
                0, 0, 0, 0, 120f, 0, 0, 100f
        }, new float[] {
                0, 0, 0, 0, 5f, 0, 0, 4f
        }, "gargMage", "gargChief", "towerGrand"),
        new enemy("Dark Druid", new pactEnum[] {
                pactEnum.chimera, pactEnum.antelope, pactEnum.druid1, pactEnum.druid2, pactEnum.imp1, pactEnum.werewolf1
        }, new spellEnum[] {
                spellEnum.commandBeast, spellEnum.overrun, spellEnum.arcaneArchon, spellEnum.manaShell, spellEnum.soulTrap
        }, new float[] {
                0, 0, 0, 0, 0, 100f, 0, 120f
        }, new float[] {
                0, 0, 0, 0, 0, 4f, 0, 5f
        }, "druidM", "druidChief", "towerStick"),
        new enemy("Doomsayer", new pactEnum[] {
                pactEnum.draglingMad, pactEnum.dragling, pactEnum.dragonfolk2, pactEnum.lightningElemental, pactEnum.dragonbug2, pactEnum.dragonbug3
        }, new spellEnum[] {
                spellEnum.inferno, spellEnum.oneWithFire, spellEnum.mist, spellEnum.stoneskin, spellEnum.meteorStrike
        }, new float[] {
                80f, 0, 120f, 100f, 0, 0, 0, 0
        }, new float[] {
                3f, 0, 3f, 3f, 0, 0, 0, 0
        }, "dwarfMage", "kiriChief", "towerClay2"),
        new enemy("Everwinter Knight", new pactEnum[] {
                pactEnum.snakefolk1, pactEnum.snowQueen, pactEnum.griffonElder, pactEnum.harpy3, pactEnum.knight, pactEnum.archer1
        }, new spellEnum[] {
                spellEnum.baptise, spellEnum.healingSigil, spellEnum.twister, spellEnum.bladeStorm, spellEnum.crusade
        }, new float[] {
                0, 100f, 100f, 0, 120f, 0, 0, 0
        }, new float[] {
                0, 3f, 3f, 0, 3f, 0, 0, 0
        }, "gargMage", "paladinChief", "towerGrand"),
        new enemy("East Marsh Order", new pactEnum[] {
                pactEnum.dwarf3, pactEnum.ogre, pactEnum.viper2, pactEnum.wolfPack, pactEnum.monk2, pactEnum.monk3
        }, new spellEnum[] {
                spellEnum.entomb, spellEnum.insectSwarm, spellEnum.web, spellEnum.mindscrew, spellEnum.despondence
        }, new float[] {
                0, 0, 0, 100f, 0, 100f, 100f, 0
        }, new float[] {
                0, 0, 0, 3f, 0, 3f, 3f, 0
        }, "druidM", "dwarfChief", "towerClay2"),
        new enemy("Faustus Collective", new pactEnum[] {
                pactEnum.dragling, pactEnum.fireElemental, pactEnum.warDogPack, pactEnum.warDogPack, pactEnum.imp1, pactEnum.werewolf1
        }, new spellEnum[] {
                spellEnum.disintegrate, spellEnum.ironBody, spellEnum.infiniteBladeWorks, spellEnum.deathFog, spellEnum.despair
        }, new float[] {
                120f, 0, 0, 0, 100f, 0, 0, 100f
        }, new float[] {
                3f, 0, 0, 0, 3f, 0, 0, 3f
        }, "cultMage", "cultistChief", "towerStick"),
        new enemy("Diluvian Zealot", new pactEnum[] {
                pactEnum.lizardman3, pactEnum.snowQueen, pactEnum.viper2, pactEnum.druid1, pactEnum.werewolf2, pactEnum.golemS
        }, new spellEnum[] {
                spellEnum.mindControl, spellEnum.badBreath, spellEnum.overrun, spellEnum.reflectingShield, spellEnum.shadowMirror
        }, new float[] {
                0, 100f, 0, 0, 0, 100f, 0, 120f
        }, new float[] {
                0, 3f, 0, 0, 0, 3f, 0, 3
        }, "frostQM", "lizChief", "towerBlue"),
        new enemy("Draconis Legion", new pactEnum[] {
                pactEnum.draglingMad, pactEnum.fireElemental, pactEnum.wyvern, pactEnum.dragonfolk2, pactEnum.dragonfolk3, pactEnum.drake
        }, new spellEnum[] {
                spellEnum.flameMissiles, spellEnum.war, spellEnum.twister, spellEnum.chainLightning, spellEnum.etherealArmor
        }, new float[] {
                120f, 0, 120f, 0, 0, 0, 0, 0
        }, new float[] {
                5f, 0, 5f, 0, 0, 0, 0, 0
        }, "draconisMage", "dfolkChief", "towerBlue"),
        new enemy("Orcish League", new pactEnum[] {
                pactEnum.orcWarlord, pactEnum.fireElemental, pactEnum.wyvern, pactEnum.warDog, pactEnum.warDogPack, pactEnum.priest1
        }, new spellEnum[] {
                spellEnum.war, spellEnum.disintegrate, spellEnum.oneWithFire, spellEnum.eightMaidens, spellEnum.blink
        }, new float[] {
                120f, 0, 0, 0, 100f, 0, 0, 0
        }, new float[] {
                5f, 0, 0, 0, 5f, 0, 0, 0
        }, "OrcShamen", "orcChief", "towerClay2"),
        new enemy("Naga Mystic", new pactEnum[] {
                pactEnum.snakefolk3, pactEnum.snowQueen, pactEnum.waterElemental, pactEnum.watcher1, pactEnum.watcher2, pactEnum.manticore
        }, new spellEnum[] {
                spellEnum.waterWall, spellEnum.counterspell, spellEnum.silence, spellEnum.dismiss, spellEnum.unsummon
        }, new float[] {
                0, 120f, 0, 0, 0, 0, 120f, 0
        }, new float[] {
                0, 5f, 0, 0, 0, 0, 5, 0
        }, "nagaMage", "snkfolkChief", "towerBlue"),
        new enemy("Tathamet Revivalist", new pactEnum[] {
                pactEnum.dragonfolk2, pactEnum.dragonfolk3, pactEnum.lightningElemental, pactEnum.paladin, pactEnum.paladin, pactEnum.gargoyle2
        }, new spellEnum[] {
                spellEnum.ironBody, spellEnum.crusade, spellEnum.martyr, spellEnum.chainLightning, spellEnum.etherealArmor
        }, new float[] {
                0, 0, 120f, 0, 120f, 0, 0, 0
        }, new float[] {
                0, 0, 5f, 0, 5f, 0, 0, 0
        }, "enVekMage", "paladinChief", "towerStick"),
        new enemy("Golem Maniac", new pactEnum[] {
                pactEnum.golemClay, pactEnum.golemRock, pactEnum.earthElemental, pactEnum.archer2, pactEnum.priest2, pactEnum.gargoyle3
        }, new spellEnum[] {
                spellEnum.stoneskin, spellEnum.meteorStrike, spellEnum.rockHalo, spellEnum.crusade, spellEnum.infiniteBladeWorks
        }, new float[] {
                0, 0, 0, 140f, 120f, 0, 0, 0
        }, new float[] {
                0, 0, 0, 5f, 5f, 0, 0, 0
        }, "enVekMage", "gargChief", "towerGrand"),
        new enemy("Nephilim Cult", new pactEnum[] {
                pactEnum.dwarf3, pactEnum.dwarf3, pactEnum.wurmLesser, pactEnum.ranger, pactEnum.bison, pactEnum.treefolk2
        }, new spellEnum[] {
                spellEnum.meteorStrike, spellEnum.earthquake, spellEnum.basilisksStare, spellEnum.insectSwarm, spellEnum.barbedVines
        }, new float[] {
                0, 0, 0, 120f, 0, 140f, 0, 0
        }, new float[] {
                0, 0, 0, 5f, 0, 5f, 0, 0
        }, "dwarfMage", "dwarfChief", "towerClay2"),
        new enemy("Rogue Gargoyle", new pactEnum[] {
                pactEnum.gargoyle1, pactEnum.gargoyle2, pactEnum.gargoyle3, pactEnum.imp1, pactEnum.cultistL, pactEnum.golemS
        }, new spellEnum[] {
                spellEnum.crusade, spellEnum.dominate, spellEnum.circleOfProtection, spellEnum.manaBurn, spellEnum.shadowMirror
        }, new float[] {
                0, 0, 0, 0, 120f, 0, 0, 120f
        }, new float[] {
                0, 0, 0, 0, 5f, 0, 0, 5f
        }, "gargMage", "gargChief", "towerGrand"),
        new enemy("Dark Druid", new pactEnum[] {
                pactEnum.chimera, pactEnum.bison, pactEnum.druid2, pactEnum.druid2, pactEnum.imp1, pactEnum.werewolf1
        }, new spellEnum[] {
                spellEnum.forceOfGaia, spellEnum.overrun, spellEnum.insectSwarm, spellEnum.manaShell, spellEnum.soulTrap
        }, new float[] {
                0, 0, 0, 0, 0, 120f, 0, 120f
        }, new float[] {
                0, 0, 0, 0, 0, 5f, 0, 5f
        }, "druidM", "druidChief", "towerStick"),
        new enemy("Doomsayer", new pactEnum[] {
                pactEnum.draglingMad, pactEnum.fireElemental, pactEnum.dragonfolk1, pactEnum.kiriAssassin, pactEnum.wildebeestPack, pactEnum.wildebeestPack
        }, new spellEnum[] {
                spellEnum.conflagration, spellEnum.firePillars, spellEnum.thunderstorm, spellEnum.memoryLapse, spellEnum.earthquake
        }, new float[] {
                120f, 0, 120f, 100f, 0, 0, 0, 0
        }, new float[] {
                4f, 0, 3f, 3f, 0, 0, 0, 0
        }, "dwarfMage", "kiriChief", "towerClay2"),
        new enemy("Doomsayer", new pactEnum[] {
                pactEnum.fireElemental, pactEnum.wyvern, pactEnum.harpy2, pactEnum.harpy3, pactEnum.wurmLesser, pactEnum.ogre
        }, new spellEnum[] {
                spellEnum.flameMissiles, spellEnum.war, spellEnum.twister, spellEnum.petrify, spellEnum.meteorStrike
        }, new float[] {
                120f, 0, 120f, 120f, 0, 0, 0, 0
        }, new float[] {
                4f, 0, 3f, 4f, 0, 0, 0, 0
        }, "dwarfMage", "kiriChief", "towerClay2"),
        new enemy("Everwinter Knight", new pactEnum[] {
                pactEnum.snakefolk2, pactEnum.snowQueen, pactEnum.griffonElder, pactEnum.dragonfolk2, pactEnum.paladin, pactEnum.priest1
        }, new spellEnum[] {
                spellEnum.mindControl, spellEnum.memoryLapse, spellEnum.etherealArmor, spellEnum.banishOutsider, spellEnum.dominate
        }, new float[] {
                0, 100f, 120f, 0, 120f, 0, 0, 0
        }, new float[] {
                0, 3f, 4f, 0, 3f, 0, 0, 0
        }, "gargMage", "paladinChief", "towerGrand"),
        new enemy("Everwinter Knight", new pactEnum[] {
                pactEnum.snakefolk3, pactEnum.waterElemental, pactEnum.dragonfolk3, pactEnum.drake, pactEnum.paladin, pactEnum.archer2
        }, new spellEnum[] {
                spellEnum.mindControl, spellEnum.baptise, spellEnum.twister, spellEnum.etherealArmor, spellEnum.dominate
        }, new float[] {
                0, 120f, 120f, 0, 120f, 0, 0, 0
        }, new float[] {
                0, 4f, 4f, 0, 3f, 0, 0, 0
        }, "gargMage", "paladinChief", "towerGrand"),
        new enemy("East Marsh Order", new pactEnum[] {
                pactEnum.ogre, pactEnum.golemRock, pactEnum.viper2, pactEnum.sabertooth2, pactEnum.monk3, pactEnum.templar2
        }, new spellEnum[] {
                spellEnum.bury, spellEnum.rockHalo, spellEnum.overrun, spellEnum.entangle, spellEnum.despondence
        }, new float[] {
                0, 0, 0, 120f, 0, 120f, 100f, 0
        }, new float[] {
                0, 0, 0, 4f, 0, 3f, 3f, 0,
        }, "druidM", "dwarfChief", "towerClay2"),
        new enemy("East Marsh Order", new pactEnum[] {
                pactEnum.golemRock, pactEnum.earthElemental, pactEnum.ranger, pactEnum.druid2, pactEnum.templar2, pactEnum.manticore
        }, new spellEnum[] {
                spellEnum.petrify, spellEnum.overrun, spellEnum.forceOfGaia, spellEnum.clarity, spellEnum.nightmare
        }, new float[] {
                0, 0, 0, 140f, 0, 100f, 120f, 0
        }, new float[] {
                0, 0, 0, 4f, 0, 3f, 4f, 0
        }, "druidM", "dwarfChief", "towerClay2"),
        new enemy("Faustus Collective", new pactEnum[] {
                pactEnum.chimera, pactEnum.draglingMad, pactEnum.fireElemental, pactEnum.archer1, pactEnum.priest1, pactEnum.werewolf1
        }, new spellEnum[] {
                spellEnum.oneWithFire, spellEnum.bloodlust, spellEnum.lifelink, spellEnum.xenophobia, spellEnum.shadowMirror
        }, new float[] {
                120f, 0, 0, 0, 100f, 0, 0, 120f
        }, new float[] {
                3f, 0, 0, 0, 3f, 0, 0, 4f
        }, "cultMage", "cultistChief", "towerStick"),
        new enemy("Faustus Collective", new pactEnum[] {
                pactEnum.chimera, pactEnum.orc, pactEnum.wyvern, pactEnum.priest1, pactEnum.priest2, pactEnum.werewolf2
        }, new spellEnum[] {
                spellEnum.oneWithFire, spellEnum.bloodlust, spellEnum.lifelink, spellEnum.shadowMirror, spellEnum.manaShell
        }, new float[] {
                120f, 0, 0, 0, 120f, 0, 0, 120f
        }, new float[] {
                4f, 0, 0, 0, 3f, 0, 0, 4f
        }, "cultMage", "cultistChief", "towerStick"),
        new enemy("Diluvian Zealot", new pactEnum[] {
                pactEnum.troll, pactEnum.snowQueen, pactEnum.wolfPack, pactEnum.sabertooth1, pactEnum.werewolf1, pactEnum.golemS
        }, new spellEnum[] {
                spellEnum.aquaVitae, spellEnum.vitriolicOrb, spellEnum.insectSwarm, spellEnum.forceOfGaia, spellEnum.deathFog
        }, new float[] {
                0, 120f, 0, 0, 0, 100f, 0, 120f
        }, new float[] {
                0, 3f, 0, 0, 0, 3f, 0, 4f
        }, "frostQM", "lizChief", "towerBlue"),
        new enemy("Diluvian Zealot", new pactEnum[] {
                pactEnum.snowQueen, pactEnum.waterElemental, pactEnum.ranger, pactEnum.treefolk1, pactEnum.werewolf1, pactEnum.golemS
        }, new spellEnum[] {
                spellEnum.waterWall, spellEnum.jokulhaup, spellEnum.overrun, spellEnum.deathFog, spellEnum.siphoningMist
        }, new float[] {
                0, 120f, 0, 0, 0, 120f, 0, 120f
        }, new float[] {
                0, 4f, 0, 0, 0, 3f, 0, 4f
        }, "frostQM", "lizChief", "towerBlue"),
        //Tier 6
        new enemy("Battle Simulation", new pactEnum[] {
                pactEnum.goblin2, pactEnum.wildebeestPack, pactEnum.wildebeestPack, pactEnum.wyvern, pactEnum.dragonbug3, pactEnum.gargoyle1
        }, new spellEnum[] {
                spellEnum.waterWall, spellEnum.jokulhaup, spellEnum.overrun, spellEnum.deathFog, spellEnum.siphoningMist
        }, new float[] {
                0, 120f, 0, 0, 0, 120f, 0, 120f
        }, new float[] {
                0, 4f, 0, 0, 0, 3f, 0, 4f
        }, "enVekMage", "gargChief", "towerGrand"),
        new enemy("Slaver", new pactEnum[] {
                pactEnum.militia, pactEnum.militia, pactEnum.militia, pactEnum.squire, pactEnum.squire, pactEnum.squire
        }, new spellEnum[] {
                spellEnum.waterWall, spellEnum.jokulhaup, spellEnum.overrun, spellEnum.deathFog, spellEnum.siphoningMist
        }, new float[] {
                0, 120f, 0, 120f, 120f, 120f, 0, 120f
        }, new float[] {
                0, 4f, 0, 0, 0, 3f, 0, 4f
        }, "enVekMage", "squireChief", "towerR2"),
        new enemy("Redird", new pactEnum[] {
                pactEnum.fireElemental, pactEnum.waterElemental, pactEnum.lightningElemental, pactEnum.earthElemental, pactEnum.priest1, pactEnum.gargoyle3
        }, new spellEnum[] {
                spellEnum.flameMissiles, spellEnum.mindControl, spellEnum.twister, spellEnum.meteorStrike, spellEnum.meteorStrike
        }, new float[] {
                140f, 140f, 140f, 140f, 140f, 0, 0, 0
        }, new float[] {
                5f, 5f, 5f, 5f, 5f, 0, 0, 0
        }, "boss", "gargChief", "towerGrand"),
        new enemy("Fafnir", new pactEnum[] {
                pactEnum.dragling, pactEnum.dragling, pactEnum.dragling, pactEnum.dragling, pactEnum.draglingMad, pactEnum.draglingMad
        }, new spellEnum[] {
                spellEnum.waterWall, spellEnum.jokulhaup, spellEnum.overrun, spellEnum.deathFog, spellEnum.siphoningMist
        }, new float[] {
                0, 120f, 0, 120f, 120f, 120f, 0, 120f
        }, new float[] {
                0, 4f, 0, 0, 0, 3f, 0, 4f
        }, "enVekMage", "Fafnir", "towerR2"),
        new enemy("Tiamat", new pactEnum[] {
                pactEnum.griffon, pactEnum.griffon, pactEnum.griffon, pactEnum.griffonElder, pactEnum.drake, pactEnum.drake
        }, new spellEnum[] {
                spellEnum.waterWall, spellEnum.jokulhaup, spellEnum.overrun, spellEnum.deathFog, spellEnum.siphoningMist
        }, new float[] {
                0, 120f, 0, 120f, 120f, 120f, 0, 120f
        }, new float[] {
                0, 4f, 0, 0, 0, 3f, 0, 4f
        }, "enVekMage", "Tiamat", "towerR2"),
        new enemy("Shaitan", new pactEnum[] {
                pactEnum.wildebeestPack, pactEnum.wildebeestPack, pactEnum.wildebeestPack, pactEnum.wurmLesser, pactEnum.wurmLesser, pactEnum.wurmLesser
        }, new spellEnum[] {
                spellEnum.waterWall, spellEnum.jokulhaup, spellEnum.overrun, spellEnum.deathFog, spellEnum.siphoningMist
        }, new float[] {
                0, 120f, 0, 120f, 120f, 120f, 0, 120f
        }, new float[] {
                0, 4f, 0, 0, 0, 3f, 0, 4f
        }, "enVekMage", "Shaitan", "towerR2"),
        new enemy("Yggdrasil", new pactEnum[] {
                pactEnum.wolfPack, pactEnum.wolfPack, pactEnum.wolfPack, pactEnum.wolfPack, pactEnum.wolfPack, pactEnum.wolfPack
        }, new spellEnum[] {
                spellEnum.waterWall, spellEnum.jokulhaup, spellEnum.overrun, spellEnum.deathFog, spellEnum.siphoningMist
        }, new float[] {
                0, 120f, 0, 120f, 120f, 120f, 0, 120f
        }, new float[] {
                0, 4f, 0, 0, 0, 3f, 0, 4f
        }, "enVekMage", "Yggdrasil", "towerR2")
    };

    /// <summary>
    /// Maps a level to a random rating. Levels 1 to 20 each have their own window, and any other
    /// level takes the default of level plus or minus 6. The windows rise with the level and
    /// overlap their neighbours, so adjacent levels can return the same rating; for example, 5 is
    /// possible from levels 5, 6 and 7 but also from 4 and 8. The comments below give, for each
    /// window, the share of draws that lands in each getEnemyID band: below 6, 6 to 10, 11 to 15,
    /// 16 to 20, and 21 or more. This assumes the rating is passed on to getEnemyID.
    /// </summary>
    public static int getCR(int level) {
        // Each case returns at once, so no case falls through. Any level not listed, such as 0, 21
        // or -3, goes to default.
        switch (level) {
            // The lowest listed level, with the narrowest window of two values.
            case 1:
                // Random.Range(1, 3) yields 1 or 2, each half the time. Both are below 6, so
                // getEnemyID would pick only from indices 0 to 15.
                return Random.Range(1, 3);
            // Keeps level 1's lower bound and raises the top by one.
            case 2:
                // Yields 1, 2 or 3, each one time in three. All fall below 6, so getEnemyID would
                // pick only from indices 0 to 15.
                return Random.Range(1, 4);
            // Both bounds move up by one from level 2, so 1 can no longer come out and 4 and 5
            // become possible.
            case 3:
                // Yields 2 to 5, four values. The highest, 5, is still below 6, so every draw
                // stays in the first band; this is the highest listed level where that holds for
                // all draws.
                return Random.Range(2, 6);
            // The window moves up by one from level 3 and stays four values wide.
            case 4:
                // Yields 3 to 6. A draw of 3, 4 or 5 (3 chances in 4) stays in the first band. A
                // draw of 6 (1 in 4) is the first value from a listed level that reaches the
                // second band, indices 16 to 47.
                return Random.Range(3, 7);
            // Keeps level 4's lower bound of 3 but raises the top by two, giving six values.
            case 5:
                // Yields 3 to 8. Half the draws (3, 4, 5) fall below 6 and half (6, 7, 8) land in
                // the 6 to 10 band.
                return Random.Range(3, 9);
            // Both bounds rise by one from level 5, and the window stays six values wide.
            case 6:
                // Yields 4 to 9. Draws of 4 and 5 (2 of 6) fall below 6, and draws of 6 to 9 (4 of
                // 6) land in the 6 to 10 band.
                return Random.Range(4, 10);
            // Both bounds rise by one again, keeping six values.
            case 7:
                // Yields 5 to 10. Only 5 (1 of 6) falls below 6, and 6 through 10 (5 of 6) land in
                // the second band. The top value, 10, is the largest rating that still picks from
                // indices 16 to 47.
                return Random.Range(5, 11);
            // Keeps level 7's lower bound of 5 and raises the top by one, giving seven values.
            case 8:
                // Yields 5 to 11, so this one level can reach three bands. A draw of 5 (1 of 7)
                // goes to the first, 6 to 10 (5 of 7) to the second, and 11 (1 of 7) to the third,
                // indices 48 to 88.
                return Random.Range(5, 12);
            // Both bounds rise by one from level 8, and the window stays seven values wide.
            case 9:
                // Yields 6 to 12. Draws of 6 to 10 (5 of 7) land in the second band and 11 or 12
                // (2 of 7) in the third. From this level through 20, no listed window reaches a
                // rating below 6.
                return Random.Range(6, 13);
            // The lower bound moves to 7 and the window widens to eight values.
            case 10:
                // Yields 7 to 14. Draws of 7 to 10 and of 11 to 14 split evenly, 4 of 8 each,
                // between the second and third bands.
                return Random.Range(7, 15);
            // Keeps level 10's lower bound of 7 and raises the top by one, giving nine values.
            case 11:
                // Yields 7 to 15. Draws of 7 to 10 (4 of 9) land in the second band, and 11 to 15
                // (5 of 9) fill the whole third band.
                return Random.Range(7, 16);
            // Both bounds rise by one from level 11, and the window stays nine values wide.
            case 12:
                // Yields 8 to 16. Draws of 8 to 10 come out 3 of 9 and 11 to 15 come out 5 of 9. A
                // draw of 16 (1 of 9) is the first value from a listed level that reaches the
                // fourth band, indices 89 to 113.
                return Random.Range(8, 17);
            // Both bounds rise by one from level 12, and the window stays nine values wide.
            case 13:
                // Yields 9 to 17. The second band (9, 10) takes 2 of 9, the third (11 to 15) 5 of
                // 9, and the fourth (16, 17) 2 of 9.
                return Random.Range(9, 18);
            // Both bounds rise by one from level 13, and the window stays nine values wide.
            case 14:
                // Yields 10 to 18. Only 10 (1 of 9) stays in the second band, 11 to 15 takes 5 of
                // 9, and 16 to 18 takes 3 of 9.
                return Random.Range(10, 19);
            // Keeps level 14's lower bound of 10 but raises the top by two, widening the window to
            // eleven values.
            case 15:
                // Yields 10 to 20. A draw of 10 comes out 1 of 11, 11 to 15 comes out 5 of 11, and
                // 16 to 20 comes out 5 of 11. The top value, 20, is the largest rating that still
                // picks from indices 89 to 113.
                return Random.Range(10, 21);
            // Both bounds rise by one from level 15, and the window stays eleven values wide.
            case 16:
                // Yields 11 to 21. The third band takes 5 of 11 and the fourth 5 of 11. A draw of
                // 21 (1 of 11) reaches the last band, indices 114 to 131. The second band can no
                // longer be reached.
                return Random.Range(11, 22);
            // Both bounds rise by one from level 16, and the window stays eleven values wide.
            case 17:
                // Yields 12 to 22. Draws of 12 to 15 come out 4 of 11, 16 to 20 come out 5 of 11,
                // and 21 or 22 come out 2 of 11.
                return Random.Range(12, 23);
            // Both bounds rise by one from level 17, and the window stays eleven values wide.
            case 18:
                // Yields 13 to 23. The third band takes 3 of 11, the fourth 5 of 11, and 21 to 23
                // take 3 of 11.
                return Random.Range(13, 24);
            // Keeps level 18's lower bound of 13 and raises the top by one, giving twelve values.
            case 19:
                // Yields 13 to 24. Draws of 13 to 15 come out 3 of 12, 16 to 20 come out 5 of 12,
                // and 21 to 24 come out 4 of 12.
                return Random.Range(13, 25);
            // The last listed level. Its window becomes thirteen values wide, the same width as
            // the default branch.
            case 20:
                // Yields 14 to 26. Draws of 14 and 15 come out 2 of 13, 16 to 20 come out 5 of 13,
                // and 21 to 26 come out 6 of 13, the largest share of top-band draws among the
                // listed levels.
                return Random.Range(14, 27);
            // Reached for every level above 20 and for 0 or any negative level, since the switch
            // lists only 1 to 20.
            default:
                // Random.Range(-6, 7) yields -6 to 6, so the rating runs from level minus 6 to
                // level plus 6, thirteen equally likely values. Level 21 gives 15 to 27, which
                // overlaps level 20's window at 15 to 26. From level 27 up, every draw is 21 or
                // more. Level 0 gives -6 to 6, and negative levels give smaller values still;
                // getEnemyID sends any rating below 6, negatives included, to indices 0 to 15. For
                // a level near int.MaxValue, the sum wraps to a negative number under C#'s default
                // unchecked arithmetic.
                return level + Random.Range(-6, 7);
        }
    }

    //Provides an enemy with a suitable CR
    public static int getEnemyID(int rating) {
        // Picks a random index into id from the band that contains the rating. The thresholds are
        // tested from low to high, so each else-if needs only an upper bound: reaching it means
        // every smaller threshold has already failed. A rating below 6, including 0 and the
        // negative ratings getCR can return for level 0 or below, takes the first band. Every
        // returned index is at most 131, which is within id's 139 entries as long as none before
        // that position is removed.
        if (rating < 6) {
            // Range(0, 16) yields 0 to 15, exactly the sixteen entries under Tier 1, each chosen
            // with probability 1/16.
            return Random.Range(0, 16);
        } else if (rating < 11) {
            // Covers ratings 6 to 10. Range(16, 48) yields 16 to 47, thirty-two entries. These are
            // the eight Tier 2 entries at 16 to 23 and the twenty-four Tier 3 entries at 24 to 47,
            // so one draw can land in either tier, each entry with probability 1/32.
            return Random.Range(16, 48);
        } else if (rating < 16) {
            // Covers ratings 11 to 15. Range(48, 89) yields 48 to 88, exactly the forty-one
            // entries under Tier 4, each with probability 1/41.
            return Random.Range(48, 89);
        } else if (rating < 21) {
            // Covers ratings 16 to 20. Range(89, 114) yields 89 to 113, the first twenty-five
            // entries under Tier 5, from Dastard Vulgaria through the first Diluvian Zealot. The
            // final else handles ratings of 21 and up with Range(114, 132), which yields the
            // remaining eighteen Tier 5 entries at 114 to 131. Both bounds are hard-coded
            // positions, so adding or removing an earlier entry in id must be matched here.
            return Random.Range(89, 114);
        } else return Random.Range(114, 132);
    }
}
