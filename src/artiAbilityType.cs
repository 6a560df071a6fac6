/// <summary>
/// Artifact abilities; the first four blocks are in element order (value % 8 = element).
/// </summary>
public enum artiAbilityType
{
	/// <summary>
	/// Each of these four rows holds eight entries in the same element order, so regenAir is 10 and
	/// 10 % 8 = 2, the same index as enableAir.
	/// </summary>
	enableFire, enableWater, enableAir, enableEarth, enableGold, enableWood, enableEther, enableQuicksilver,
	regenFire, regenWater, regenAir, regenEarth, regenGold, regenWood, regenEther, regenQuicksilver,
	spellBuffFire, spellBuffWater, spellBuffAir, spellBuffEarth, spellBuffGold, spellBuffWood, spellBuffEther, spellBuffQuicksilver,
	pactBuffFire, pactBuffWater, pactBuffAir, pactBuffEarth, pactBuffGold, pactBuffWood, pactBuffEther, pactBuffQuicksilver,
	/// <summary>
	/// artifactShop rolls abilities from resistPhysical through fameBonus inclusive, so adding or
	/// moving entries in that span changes what a shop can offer.
	/// </summary>
	resistPhysical, resistFire, resistFrost, resistShock, resistArcane, castSpeedBuff, runSpeedBuff, healthBonus, healthRegen,
	skillBuffFire, skillBuffWater, skillBuffAir, skillBuffEarth, skillBuffGold, skillBuffWood, skillBuffEther, skillBuffQuicksilver,
	unitBuffFolk, unitBuffBeast, unitBuffEnchanted, unitBuffOutsider, spellBuffAll, pactBuffAll, xpBonus, coinBonus, fameBonus,
	extraManaFire, extraManaWater, extraManaAir, extraManaEarth, extraManaGold, extraManaWood, extraManaEther, extraManaQuicksilver,
	pacifism, slowMoBubble, fastMoBubble, berserkAura, beastFriend, lureBait, shieldBreaker, magResist, shareTowerLife, shielded,
	/// <summary>
	/// Each value is an enum integer, so inserting an entry anywhere shifts every later value, and
	/// every value-based rule or roll range with it.
	/// </summary>
	cannotBeCountered, mephisto, vocalize, oriflamme
}
