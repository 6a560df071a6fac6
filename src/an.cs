/*
 * Caches Animator hash codes for animation states and parameters, so callers can compare and set
 * them by integer instead of hashing strings each time. The values are static fields computed
 * once, when the struct's type is initialized.
 */
using UnityEngine;

public struct an{
// animation states	
// animation state types	
	public static int attacked 		= Animator.StringToHash ("Base Layer.Attacked");
	public static int attack 		= Animator.StringToHash ("Base Layer.Attack");
	public static int die 		= Animator.StringToHash ("Base Layer.Die");
	public static int idle 		= Animator.StringToHash ("Base Layer.Idle");
	public static int run 		= Animator.StringToHash ("Base Layer.Run");
	public static int battleIdle	= Animator.StringToHash ("Base Layer.BattleIdle");
	public static int aim			= Animator.StringToHash ("Base Layer.Aim");
	public static int shoot			= Animator.StringToHash ("Base Layer.Shoot");
// possible animator parameters	
	public static int attackedBool 	= Animator.StringToHash ("Attacked");
	public static int dieBool 			= Animator.StringToHash ("Die");
    public static int hasteFloat = Animator.StringToHash("Haste");
    public static int battleBool		= Animator.StringToHash ("BattleReady");
	public static int attackBool 		= Animator.StringToHash ("Attack");
	public static int runBool 			= Animator.StringToHash ("Run");
	public static int lostBool 			= Animator.StringToHash ("Lost");
    public static int flyBool = Animator.StringToHash("Fly");
}
