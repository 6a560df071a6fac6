/// <summary>
/// statsController.damageModifier: a handler may change the damage before it lands.
/// </summary>
public delegate void dmgModifier(statsController attacker, statsController victim, d_type type, ref float damage);
