/// <summary>
/// statsController.onHit/onHurt and their melee variants.
/// </summary>
public delegate void hitHurtEvent(statsController attacker, statsController victim, d_type type, float damage);
