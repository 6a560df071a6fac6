/*
 * Runs one unit's AI as a coroutine. About every 0.5 seconds ai_main picks a behavior from fear,
 * charm, banner and ai_type, and each behavior tries leash, fight, hunt, march and home checks in
 * order. The first check that succeeds sets target, target_fwd, the agent's stopping distance and
 * tgtINT, and its result names the task. Between decisions the route toward the target plus offset
 * is refreshed every 0.2 seconds, and every frame move or fight turns the unit and sets animator
 * flags. In multiplayer the task setter sends each changed decision by RPC, and the faction-1
 * client applies it instead of deciding. init must run first, since it caches the components every
 * other method uses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ai_base : MonoBehaviour
{
	/// <summary>
	/// Set once init has cached components; later init calls only reset the timers and start a new
	/// aiLoop.
	/// </summary>
	protected bool initialized;
	/// <summary>
	/// False until the first aiLoop plays its one-second run intro; OnDisable clears it, so the
	/// intro plays again after reactivation.
	/// </summary>
	protected bool summoned;
	[HideInInspector]
	public Vector3 target_fwd = new Vector3(0,0,0);
	/// <summary>
	/// Gate for aiLoop, path refreshes and task execution; stop_ai clears it.
	/// </summary>
	protected bool aiActive;
	int loops;	// aiLoops started; each ends when a newer one starts
	/// <summary>
	/// Goal transform chosen by the decision methods; null means the nav destination was set
	/// directly to the start position.
	/// </summary>
	public Transform target;
	
	#region CACHE
	protected UnityEngine.NavMeshAgent nav_agent;
	protected UnityEngine.Animator anim;
	protected CharacterController cc;
	protected Vector3 move_vector;
	protected float turn_angle;
	protected statsController stats;
	protected Vector3 distance;
	protected float tower_dist;
	protected float temp_dist;
	protected float sightRange;
	protected float closest;
	/// <summary>
	/// Square of the agent's stopping distance, kept for squared-distance comparisons.
	/// </summary>
	protected float stopDist;
	#endregion
	
	[HideInInspector]
	public bool got_path;
	/// <summary>
	/// True for five seconds after pullBack starts a retreat; fightEnemies and retailiate refuse
	/// targets meanwhile.
	/// </summary>
	protected bool retreating;
	protected bool turn_once;
	protected Transform myTransform;
	/// <summary>
	/// Sideways factor of target_fwd, rerolled by updateVector; rand2 below is the forward factor.
	/// </summary>
	protected float rand;
	public float attack_range = 1.8f;
	protected float rand2 = 2.0f;
	protected float randTimer;
	/// <summary>
	/// Offset type last rolled; asking for a different type rerolls at once.
	/// </summary>
	protected int randVecType;
	/// <summary>
	/// Next time ai_main may run; ai_main pushes it 0.5 s ahead.
	/// </summary>
	protected float aiTimer;
	/// <summary>
	/// Next time update_path may refresh the route, 0.2 s after the last refresh.
	/// </summary>
	protected float pathTimer;
	protected float avoidanceTimer;
	protected RaycastHit avoidanceHit;
	protected Vector3 scanVec;
	protected Vector3 scanVec2;
	/// <summary>
	/// Yaw in degrees added after LookAt on each move call; set when a probe direction comes back
	/// clear.
	/// </summary>
	protected float avoidanceAngle;
	protected GameObject myGO;
	protected float attackTimer;
	public bool hitSuccessful;
	protected aiTask _task;
	/// <summary>
	/// Probe direction move tries next, in steps of 22.5 degrees: 0, 1, -1, 2, -2 and so on, reset
	/// after stage 8.
	/// </summary>
	protected int steerStage;
	/// <summary>
	/// move calls left before the next probe; set to 5 after each settled scan.
	/// </summary>
	protected int steerIdleCount;
	protected List<obstacle> avoidList;
	protected Vector2 ahead;
	protected Vector2 aheadHalf;
	protected Transform closestObstacle;
	
	#region P2
	protected PhotonView netview;
	/// <summary>
	/// Target encoded for the network, either by targetToInt or as a special code that intToTrans
	/// reads.
	/// </summary>
	protected int tgtINT;
	/// <summary>
	/// True on the faction-1 multiplayer client: ai_main keeps the task received over RPC, and the
	/// task setter sends nothing.
	/// </summary>
	protected bool p2Skip;
	/// <summary>
	/// Last values sent by updateP2AI, used to drop identical RPCs.
	/// </summary>
	protected aiTask cachedTask;
	protected int cachedTgt;
	protected Vector3 cachedVec;
	protected float cachedStopDist;
	/// <summary>
	/// Every assignment, even of the same value, calls updateP2AI when networked and not skipping;
	/// updateP2AI filters out repeats.
	/// </summary>
	public aiTask task
	{
		get { return _task; }
		set {
			_task = value;
			if (netview != null && !p2Skip)
				updateP2AI();
		}
	}
	#endregion
	
	#region AI BOUNDS
	
	public virtual void init()
	{
		if(!initialized)
		{
			nav_agent = GetComponent<UnityEngine.NavMeshAgent>();
			stats = GetComponent<statsController>();
			anim = GetComponent<UnityEngine.Animator>();
			cc = GetComponent<CharacterController>();
			myTransform = transform;
			initialized = true;
			// The agent only plans paths; this class moves the unit by turning its transform.
			nav_agent.updatePosition = false;
			nav_agent.updateRotation = false;
			if(GOM.multiplayer)
			{
				netview = GetComponent<PhotonView>();
				if(GOM.playerFaction == 1)
				{
					p2Skip = true;
				}
				else
				{
					p2Skip = false;
				}
			}
		}
		// Timers start at now, so the first loop pass runs ai_main and a path refresh at once.
		randTimer = aiTimer = pathTimer = attackTimer = Time.time;
		aiActive = true;
		// Calling init again starts another loop, and the loops counter ends the older one.
		StartCoroutine(aiLoop());
	}
	
	/// <summary>
	/// task is set to idle after aiActive is cleared, so the setter still sends the idle state to
	/// other clients.
	/// </summary>
	public void stop_ai()
	{
		standIdle();
		aiActive = false;
		task = aiTask.idle;
	}
	
	public void start_ai()
	{
		if(!aiActive)
		{
			aiActive = true;
			// The short delay gives the stop from stop_ai time to end the old aiLoop, which checks
			// aiActive each frame; an old loop that missed the stop ends when the new one starts,
			// so two loops do not run at once.
			Invoke("startLoop",0.2f);
		}
	}
	
	/// <summary>
	/// Unity cannot start a coroutine on an inactive GameObject, so the delayed start is dropped in
	/// that case.
	/// </summary>
	protected void startLoop()
	{
		if(gameObject.activeSelf)
		{
			StartCoroutine(aiLoop());
		}
	}
	#endregion
	
	#region UPDATE VECTOR
	/// <summary>
	/// Chooses target_fwd. Type 0 clears it. Type 1 puts a point 2.5 to 5 ahead of the target, type
	/// 2 the same range behind, both with up to 4 to either side; type 3 puts it anywhere within 5
	/// on each axis. A roll is kept for 5 to 8 seconds unless the type changes, so the offset stays
	/// steady between calls. Example: type 1 with rand 2 and rand2 3 gives target.forward*3 +
	/// target.right*2. Types 1 to 3 need a non-null target.
	/// </summary>
	public void updateVector(int zeroFrontBack = 0)
	{
		if(zeroFrontBack == 0)
		{
			target_fwd = new Vector3(0,0,0);
			return;
		}
		if(zeroFrontBack != randVecType || Time.time > randTimer)
		{
			switch(zeroFrontBack)
			{
				//front
				case 1:
					rand = Random.Range(-4f,4f);
					rand2 = Random.Range(2.5f,5f);
					break;
				//back
				case 2:
					rand = Random.Range(-4f,4f);
					rand2 = Random.Range(-2.5f,-5);
					break;
				//all around
				case 3:
					rand = Random.Range(-5f,5f);
					rand2 = Random.Range(-5f,5f);
					break;
			}
			randTimer = Time.time + Random.Range(5f,8f);
			randVecType = zeroFrontBack;
		}
		target_fwd = target.forward * rand2 + target.right * rand; //target movement vector
	}
	#endregion
	
	protected void OnDisable()
	{
		summoned = false;
	}
	
	/// <summary>
	/// With no target, the destination set earlier by pullBack or goHome is left as it is.
	/// </summary>
	protected void update_path()
	{
		pathTimer = Time.time + 0.2f;
		if(nav_agent.enabled && target != null)
			nav_agent.SetDestination(target.position + target_fwd);
	}
	
	#region FOR PLAYER TWO CLIENT
	/// <summary>
	/// Sends the task, encoded target, stopping distance and offset only when one of them has
	/// changed since the last send. OthersBuffered keeps the call on the server, so clients that
	/// join later also receive it.
	/// </summary>
	protected void updateP2AI()
	{
		if(task == cachedTask && tgtINT == cachedTgt && target_fwd == cachedVec && nav_agent.stoppingDistance == cachedStopDist)
			return;
		cachedTask = task;
		cachedTgt = tgtINT;
		cachedVec = target_fwd;
		cachedStopDist = (float)nav_agent.stoppingDistance;
		netview.RPC("netAI",PhotonTargets.OthersBuffered,(int)task, tgtINT, nav_agent.stoppingDistance, target_fwd.x, target_fwd.y, target_fwd.z);
	}
	
	[RPC]
	public void netAI(int taskEnum, int tgt, float stopD, float x, float y, float z)
	{
		task = (aiTask)taskEnum;
		target = intToTrans(tgt);
		if(tgt == 555)
		{
			nav_agent.SetDestination(stats.startPosition);
		}
		stopDist = stopD * stopD;
		nav_agent.stoppingDistance = stopD;
		target_fwd = new Vector3(x, y, z);
		if(task == aiTask.idle)
		{
			anim.SetBool(an.lostBool, true);
			anim.SetBool(an.attackBool, false);
			anim.SetBool(an.runBool, false);
		}
		if(aiActive && task != aiTask.idle)
			update_path();
	}
	#endregion
	
	#region AI LOOP
	protected IEnumerator aiLoop()
	{
		// Takes a new number; the while below exits as soon as a newer loop has started.
		int loop = ++loops;
		if(!summoned)
		{
			summoned = true;
			anim.SetBool(an.runBool, true);
			yield return new WaitForSeconds(1.0f);
			anim.SetBool(an.runBool, false);
		}
		while (aiActive && loop == loops)
		{
			// Decision pass: ai_main pushes aiTimer ahead, the setter may send the task, and the
			// path refresh waits one frame after that.
			if(Time.time > aiTimer)
			{
				task = ai_main();
				yield return null;
				if(aiActive && task != aiTask.idle)
				{
					update_path();						
					yield return null;
				}
			}
			else if(aiActive && Time.time > pathTimer && task != aiTask.idle)
			{
				update_path();						
				yield return null;
			}
			if(aiActive)
			{
				// Runs the current task every frame. A fight that fails falls back to move(true),
				// which skips the arrival stop, and only then to a standing pose.
				switch (task)
				{
					case aiTask.move:
						if (!move())
						{
     						standIdle();
						}
						break;
					case aiTask.fight:
						if (!fight())
						{
							if(!move(true))
							{
								stand();
							}
						}
						break;
					default:
						standIdle();
						break;
				}
			}
			yield return null;
		}
	}
	#endregion
	
	#region AI LOOP TASKS
	/// <summary>
	/// Turns the unit toward its goal and plays the run animation. It returns false when the unit
	/// cannot move or, on a plain move, has arrived, so aiLoop idles it. While the attack animation
	/// plays it returns true and changes nothing.
	/// </summary>
	protected virtual bool move(bool seekAttackTarget = false)
	{
		if(anim.GetCurrentAnimatorStateInfo(0).nameHash == an.attack)
		{
			return true;
		}
		if(!nav_agent.enabled)
			return false;
		if(stats.rooted)
			return false;
		// temp_dist is the distance left to the goal point; only a plain move stops on arrival.
		{
			if(target != null)
				temp_dist = (myTransform.position - (target.position + target_fwd)).magnitude;
			else
				temp_dist = nav_agent.remainingDistance;
			if(!seekAttackTarget && temp_dist < nav_agent.stoppingDistance)
			{
				retreating = false;
				return false; //agent has arrived	
			}
		}
		anim.SetBool(an.lostBool, false);
		anim.SetBool(an.attackBool, false);
		anim.SetBool(an.runBool, true);
		// Follows the navmesh corner while the goal is more than 4 units away, then aims straight
		// at the goal. Example: a goal 10 away uses steeringTarget; a goal 3 away uses
		// target.position + target_fwd.
		if(nav_agent.hasPath && temp_dist > 4f)
		{
			move_vector = nav_agent.steeringTarget;
		}
		else
		{
			move_vector = target == null ? nav_agent.destination : target.position + target_fwd;
		}
		// Keeping the unit's own height makes LookAt turn only about the vertical axis.
		move_vector.Set(move_vector.x, myTransform.position.y, move_vector.z);
		
		myTransform.LookAt(move_vector);
		// Units aiming at an offset point skip the obstacle probes.
		if(target_fwd != Vector3.zero)
			return true;
		// Probe: a sphere cast of radius 0.4 and length 3 on layer mask 6400, starting just past
		// the unit's scaled controller radius and aimed along the steering direction turned by
		// -steerStage*22.5 degrees. Each blocking hit moves to the next stage, so probes alternate
		// sides and widen; at stage 8 (180 degrees) it rests 5 calls and keeps the old angle. A
		// clear probe, or a hit on the fight target itself, fixes avoidanceAngle to that probe's
		// turn.
		if(steerIdleCount == 0)
		{
			scanVec = (nav_agent.steeringTarget - myTransform.position).normalized;
			if(steerStage != 0)	scanVec = Quaternion.Euler(0,-steerStage * 22.5f, 0) * scanVec;
			if(Physics.SphereCast(myTransform.position + scanVec * (cc.radius * myTransform.localScale.x + 0.1f), 0.4f, scanVec, out avoidanceHit, 3.0f, 6400))
			{
				if(task == aiTask.fight && avoidanceHit.transform == target)
				{
					avoidanceAngle = steerStage * -22.5f;
					steerStage = 0;
					steerIdleCount = 5;
				}
				else
				{
					if(steerStage == 8)
					{
						steerIdleCount = 5;
						steerStage = 0;
					}
					else
						steerStage = steerStage > 0 ? -steerStage : -steerStage + 1;
				}
			}
			else
			{
				avoidanceAngle = steerStage * -22.5f;
				steerStage = 0;
				steerIdleCount = 5;
			}
			
		}
		else
			steerIdleCount--;
		// Applied on every call, also while resting, so the last detour holds until the next
		// probe.
		myTransform.Rotate(Vector3.up * avoidanceAngle);
		return true;
	}
	
	/// <summary>
	/// Pause pose with the lost flag on, used when fight and move both fail; standIdle clears the
	/// lost and battle flags instead.
	/// </summary>
	protected void stand()
	{
		anim.SetBool(an.lostBool, true);
		anim.SetBool(an.attackBool, false);
		anim.SetBool(an.runBool, false);
	}
	
	protected void standIdle()
	{
		anim.SetBool(an.lostBool, false);
		anim.SetBool(an.attackBool, false);
		anim.SetBool(an.runBool, false);
		anim.SetBool(an.battleBool, false);
	}
	
	protected virtual bool fight()
	{
		return false;
	}
	
	/// <summary>
	/// Blocks fightEnemies and retailiate for 5 seconds and forgets the last attacker, so the unit
	/// keeps walking back instead of turning to fight.
	/// </summary>
	protected IEnumerator retreat()
	{
		retreating = true;
		stats.last_attacker = null;
		yield return new WaitForSeconds(5.0f);
		retreating = false;
	}
	
	/// <summary>
	/// Waits frame by frame until hitSuccessful is set by other code, then clears the attack flag.
	/// </summary>
	protected IEnumerator stopAttack()
	{
		while(!hitSuccessful)
		{
			yield return null;
		}
		anim.SetBool(an.attackBool, false);
	}
	#endregion
	
	#region AI LOGIC
	//controls our units aiTask
	protected virtual aiTask ai_main()
	{
		// Order matters: disabled components give idle, fear overrides everything, charmed units
		// follow the banner of the other index, then the unit's own banner applies, then its
		// ai_type behavior.
		aiTimer = Time.time + 0.5f;//delay
		// On the faction-1 client the task received from netAI stands.
		if(p2Skip)
			return task;
		if(!cc.enabled)	return aiTask.idle;
		if(!nav_agent.enabled)	return aiTask.idle;
		if(stats.fear) return panicAI();
		if(stats.ai_type == ai.charmed)
		{
			if(tracker_gui.banner[1-stats.faction])
			{
				return bannerAI();
			}
			return charmedAI();
		}
		if(tracker_gui.banner[stats.faction])
		{
			return bannerAI();
		}
		
		switch(stats.ai_type)
		{
			case ai.defender:
				return defenderAI();
			case ai.attacker:
				return attackerAI();
			case ai.bodyguard:
				return bodyguardAI();
			case ai.assassin:
				return assassinAI();
			case ai.sieger:
				return siegerAI();
			case ai.berserk:
				return berserkAI();
			default:
				return aiTask.idle;
		}
	}
	
	/// <summary>
	/// Each behavior returns on the first check that claims the unit; the checks set target,
	/// offset, stopping distance and tgtINT as they go. Retreat comes before fighting, so a unit
	/// far from its anchor stops chasing.
	/// </summary>
	protected virtual aiTask defenderAI()
	{
		//if threatened, return to area
		if(pullBack())
		{
			return aiTask.move;
		}
		if(fightEnemies() || retailiate())
		{
			return aiTask.fight;
		}
		if(goHome())
		{
			return aiTask.move;
		}
		return slackOff();
	}
	
	/// <summary>
	/// Like defender but never strikes back; while fear is set, pullBack uses 1200 squared, about
	/// 34.6 units.
	/// </summary>
	protected virtual aiTask panicAI()
	{
		if(pullBack(0))
		{
			return aiTask.move;
		}
		if(fightEnemies())
		{
			return aiTask.fight;
		}
		if(goHome(0))
		{
			return aiTask.move;
		}
		return slackOff();
	}
	
	protected virtual aiTask attackerAI()
	{
		if(fightEnemies())
		{
			return aiTask.fight;
		}
		if(retailiate())
		{
			return aiTask.fight;
		}
		if(hunt())
		{
			return aiTask.fight;
		}
		if(marchForward())
		{
			return aiTask.move;
		}
		return slackOff();
	}
	
		/// <summary>
		/// Anchored to slot 5 of its own faction, with a 25-unit leash.
		/// </summary>
		protected virtual aiTask bodyguardAI()
	{
		//if threatened, return to area
		if(pullBack(1))
		{
			return aiTask.move;
		}
		if(fightEnemies() || retailiate())
		{
			return aiTask.fight;
		}
		if(goHome(1))
		{
			return aiTask.move;
		}
		return slackOff();
	}
	
	/// <summary>
	/// Engages only lures by sight and hunts slot row 1 first.
	/// </summary>
	protected virtual aiTask assassinAI()
	{
		if(fightEnemies(true))
		{
			return aiTask.fight;
		}
		if(retailiate())
		{
			return aiTask.fight;
		}
		if(hunt(1))
		{
			return aiTask.fight;
		}
		if(marchForward())
		{
			return aiTask.move;
		}
		return slackOff();
	}
	
	protected virtual aiTask siegerAI()
	{
		if(fightEnemies(true))
		{
			return aiTask.fight;
		}
		if(retailiate())
		{
			return aiTask.fight;
		}
		if(hunt())
		{
			return aiTask.fight;
		}
		if(marchForward())
		{
			return aiTask.move;
		}
		return slackOff();
	}
	
	/// <summary>
	/// Never retreats, hunts or marches; it fights what it sees or what hit it.
	/// </summary>
	protected virtual aiTask berserkAI()
	{
		if(fightEnemies())
		{
			return aiTask.fight;
		}
		if(retailiate())
		{
			return aiTask.fight;
		}
		return slackOff();
	}
	
	protected virtual aiTask charmedAI()
	{
		if(fightEnemies())
		{
			return aiTask.fight;
		}
		if(retailiate())
		{
			return aiTask.fight;
		}
		if(hunt())
		{
			return aiTask.fight;
		}
		if(marchForward())
		{
			return aiTask.move;
		}
		return slackOff();
	}
	
	protected virtual aiTask bannerAI()
	{
		if(pullBack(2))
		{
			return aiTask.move;
		}
		if(fightEnemies() || retailiate(true))
		{
			return aiTask.fight;
		}
		if(goHome(2))
		{
			return aiTask.move;
		}
		return slackOff();
	}
	
	/// <summary>
	/// Returns true and starts a retreat when the unit has strayed past its leash. home 2 uses the
	/// banner, beyond 40 units (1600 squared); home 0 uses slot 0 of its own faction, beyond 70
	/// units, or about 34.6 under fear; home 1 uses slot 5, beyond 25. If that anchor is missing,
	/// it falls back: faction 0 goes to its base and other factions to their start position, each
	/// beyond 70.
	/// </summary>
	protected bool pullBack(int home = 0)
	{
		if(home == 2)
		{
			if(tracker_gui.bannerLocation[stats.ai_type == ai.charmed ? (1 - stats.faction) : stats.faction] != null)
			{
				if((myTransform.position - tracker_gui.bannerLocation[stats.ai_type == ai.charmed ? (1 - stats.faction) : stats.faction].position).sqrMagnitude > 1600)
				{
					target = tracker_gui.bannerLocation[stats.ai_type == ai.charmed ? (1 - stats.faction) : stats.faction];
					updateVector(3);
					nav_agent.stoppingDistance = 2.0f;
					StartCoroutine(retreat());
					// Banner codes name the other index (faction 0 sends 331), matching the flip
					// in targetToInt.
					if((stats.ai_type == ai.charmed ? (1 - stats.faction) : stats.faction) == 0)
					{
						tgtINT = 331;
					}
					else
					{
						tgtINT = 330;
					}
					return true;
				}
				return false;
			}
		}
		if(home == 0 && tracker_gui.unit[stats.faction * 40] != null)
		{
				if((myTransform.position - tracker_gui.unit[stats.faction * 40].position).sqrMagnitude > (stats.fear ? 1200 : 4900))
				{
					target = tracker_gui.unit[stats.faction * 40];
					updateVector(0);
					nav_agent.stoppingDistance = 15;
					StartCoroutine(retreat());
					tgtINT = targetToInt(stats.faction,0,0);
					return true;
				}
			return false;
		}
		else if(home == 1 && tracker_gui.unit[(stats.faction * 40) + 5] != null)
		{
			if((myTransform.position - tracker_gui.unit[(stats.faction * 40) + 5].position).sqrMagnitude > 625)
			{
				target = tracker_gui.unit[(stats.faction * 40) + 5];
				updateVector(1);
				nav_agent.stoppingDistance = 2;
				StartCoroutine(retreat());
				tgtINT = targetToInt(stats.faction,1,0);
				return true;
			}
			return false;
		}
			if(stats.faction == 0)
			{
				if(tracker_gui.baseLocation[stats.faction] != null)
				{
					if((myTransform.position - tracker_gui.baseLocation[stats.faction].position).sqrMagnitude > 4900)
					{
						target = tracker_gui.baseLocation[stats.faction];
						updateVector(0);
						nav_agent.stoppingDistance = 15;
						StartCoroutine(retreat());
						// 440 + (1 - 0) = 441, which intToTrans reads as baseLocation[1].
						tgtINT = 440 + (1 - stats.faction);
						return true;
					}
				}
			}
			else
			{
				if(stats.startPosition != Vector3.zero)
				{
					if((myTransform.position - stats.startPosition).sqrMagnitude > 4900)
					{
						// No transform to follow, so the destination is set directly; code 555
						// tells netAI to do the same.
						target = null;
						updateVector(0);
						nav_agent.SetDestination(stats.startPosition);
						nav_agent.stoppingDistance = 2;
						StartCoroutine(retreat());
						tgtINT = 555;
						return true;
					}
				}
			}
		return false;
	}
	
	/// <summary>
	/// Scans the 40 enemy slots, skipped when charmed, as 8 type rows of 5 and keeps the nearest
	/// attackable unit inside the alert radius. A lure in range is taken at once, even when farther
	/// away; with lureOnly, only lures count. closest carries over into the own-faction scan, so
	/// the nearest from both wins. Distances are squared: alert_range 10 gives 100, while fear or
	/// blind uses 22, about 4.7 units.
	/// </summary>
	protected virtual bool fightEnemies(bool lureOnly = false)
	{
		if(retreating)	return false;
		target = null; //reset target
		closest = sightRange = (stats.fear || stats.blind) ? 22 : stats.alert_range * stats.alert_range;
		if(stats.ai_type != ai.charmed)
		{
			for(int i = 0; i < 8; i++) //look through all enemy unit types
			{
				for(int j = 0; j < 5; j++) //look through enemy unit type
				{
					if(tracker_gui.unitStats[(1-stats.faction) * 40 + (i * 5) + j] != null && tracker_gui.unitStats[(1-stats.faction) * 40 + (i * 5) + j].attackable(stats))
					{
						
						//check if enemy is within alert range
						if((temp_dist = (myTransform.position - tracker_gui.unit[(1-stats.faction) * 40 + (i * 5) + j].position).sqrMagnitude) < (sightRange))
						{
							
							if(tracker_gui.unitStats[(1-stats.faction) * 40 + (i * 5) + j].lure)
							{
								target = tracker_gui.unit[(1-stats.faction) * 40 + (i * 5) + j];
								tgtINT = targetToInt((1-stats.faction),i,j);
								return targetAcquired();
							}
							//if enemy is closer than any found enemy, then override current closest enemy
							if(!lureOnly && temp_dist < closest)
							{
								closest = temp_dist;
								
								target = tracker_gui.unit[(1-stats.faction) * 40 + (i * 5) + j];
								tgtINT = targetToInt((1-stats.faction),i,j);
							}
						}
					}
				}
			}
		}
		// Units of type frenzied or later in the ai enum also scan their own faction's units,
		// keeping those attackable() accepts.
		if(stats.ai_type >= ai.frenzied)
		{
			for(int i = 0; i < 8; i++) //look through all enemy unit types
			{
				for(int j = 0; j < 5; j++) //look through enemy unit type
				{
					if(tracker_gui.unitStats[stats.faction * 40 + (i * 5) + j] != null && tracker_gui.unitStats[stats.faction * 40 + (i * 5) + j].attackable(stats))
					{
						
						//check if enemy is within alert range
						if((temp_dist = (myTransform.position - tracker_gui.unit[stats.faction * 40 + (i * 5) + j].position).sqrMagnitude) < (sightRange))
						{
							
							if(tracker_gui.unitStats[stats.faction * 40 + (i * 5) + j].lure)
							{
								target = tracker_gui.unit[stats.faction * 40 + (i * 5) + j];
								tgtINT = targetToInt(stats.faction,i,j);
								return targetAcquired();
							}
							//if enemy is closer than any found enemy, then override current closest enemy
							if(!lureOnly && temp_dist < closest)
							{
								closest = temp_dist;
								
								target = tracker_gui.unit[stats.faction * 40 + (i * 5) + j];
								tgtINT = targetToInt(stats.faction,i,j);
							}
						}
					}
				}
			}
		}
		if(target != null)
		{
			return targetAcquired();
		}
		return false; //no enemy found, inform AI
	}
	
	/// <summary>
	/// Targets the last attacker if it is still attackable, then drops it when it lies outside the
	/// leash: 40 units from the banner in banner mode, 70 from slot 0 for defenders, 25 from slot 5
	/// for bodyguards. Assassins within 5 units of enemy slot 5 and siegers within 5 units of enemy
	/// slot 0 drop any target.
	/// </summary>
	protected virtual bool retailiate(bool banner = false)
	{
		if(retreating)	return false;
		target = null; //reset target
		if(stats.last_attacker != null && stats.last_attacker.attackable(stats))
		{
			// Units of type before frenzied do not strike back at attackers from their own
			// faction.
			if(stats.ai_type < ai.frenzied && stats.last_attacker.faction == stats.faction)
			{
				return false;
			}
			target = stats.last_attacker.myTrans;
			tgtINT = targetToInt(stats.last_attacker.faction,stats.last_attacker.position,stats.last_attacker.sub_unit);
			if(banner)
			{
				if((target.position - tracker_gui.bannerLocation[stats.ai_type == ai.charmed ? (1 - stats.faction) : stats.faction].position).sqrMagnitude > 1600)
				{
					target = null;
				}
				if(target != null)
				{
					return targetAcquired();
				}
				return false;
			}
			if(stats.ai_type == ai.defender && tracker_gui.unit[(stats.faction * 40)] != null)
			{
				if((target.position - tracker_gui.unit[(stats.faction * 40)].position).sqrMagnitude > 4900)
				{
					target = null;
				}
			}
			if(stats.ai_type == ai.bodyguard && tracker_gui.unit[(stats.faction * 40) + 5] != null)
			{
				if((target.position - tracker_gui.unit[(stats.faction * 40) + 5].position).sqrMagnitude > 625)
				{
					target = null;
				}
			}
		}
		
		//special instruction - if within distance of sieger, then ignore marching orders until sieger is destroyed
		if(stats.ai_type == ai.assassin && tracker_gui.unit[(1 - stats.faction) * 40 + 5] != null)
		{
			if((myTransform.position - tracker_gui.unit[(1 - stats.faction) * 40 + 5].position).sqrMagnitude < 25)
			{
				target = null;
			}
		}
		else if(stats.ai_type == ai.sieger && tracker_gui.unit[(1 - stats.faction) * 40] != null)
		{
			if((myTransform.position - tracker_gui.unit[(1 - stats.faction) * 40].position).sqrMagnitude < 25)
			{
				target = null;
			}
		}
		if(target != null)
		{
			return targetAcquired();
		}
		return false;
	}
	
	/// <summary>
	/// Searches row 0, then row 1, of the enemy faction, or of its own faction when charmed,
	/// checking sub slots 4 down to 0 and taking the first attackable unit. prey 1 skips row 0
	/// unless slot 5 of that faction is empty. Blind units never hunt.
	/// </summary>
	protected virtual bool hunt(int prey = 0) //0 - summoner, 1 - assassin
	{
		if(stats.blind) return false;
		int faction = stats.ai_type == ai.charmed ? stats.faction : 1 - stats.faction;
		if((target = tracker_gui.unit[faction * 40 + 5]) == null)
		{
			prey = 0;
		}
		if(prey == 0)
		{
			for(int i = 4; i >= 0; i--)
			{
				if((target = tracker_gui.unit[faction * 40 + i]) != null && tracker_gui.unitStats[faction * 40 + i].attackable(stats))
				{
					tgtINT = targetToInt(faction,0,i);
					return targetAcquired();
				}
			}
		}
		
		for(int i = 4; i >= 0; i--)
		{
			if((target = tracker_gui.unit[faction * 40 + 5 + i]) != null && tracker_gui.unitStats[faction * 40 + 5 + i].attackable(stats))
			{
				tgtINT = targetToInt(faction,1,i);
				return targetAcquired();
			}
		}
		return false; //no enemy found, inform AI
	}
	
	/// <summary>
	/// Stopping distance is the target's controller radius plus attack reach, each scaled by its
	/// owner's x scale. Example: radius 0.5 at scale 2 and attack_range 1.8 at scale 1 give 2.8, so
	/// stopDist is 7.84. The target must have a CharacterController.
	/// </summary>
	protected bool targetAcquired()
	{
		updateVector(0);
			nav_agent.stoppingDistance = target.GetComponent<CharacterController>().radius * target.localScale.x + attack_range * myTransform.localScale.x;
		stopDist = nav_agent.stoppingDistance * nav_agent.stoppingDistance;
		return true;
	}
	
	/// <summary>
	/// Only units whose effective faction is 0 march, to a point around baseLocation[1]; all others
	/// fall through to slackOff.
	/// </summary>
	protected bool marchForward()
	{
		if((stats.ai_type == ai.charmed ? (1 - stats.faction) : stats.faction) == 0 && tracker_gui.baseLocation[1] != null)
		{
			target = tracker_gui.baseLocation[1];
			updateVector(3);
			nav_agent.stoppingDistance = 2;
			tgtINT = 440;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Like pullBack but with shorter leashes and no retreat: banner beyond about 7.1 units (50
	/// squared), slot 0 or the faction-0 base beyond 20, start position beyond 5. home 1 returns
	/// true whenever slot 5 exists, keeping the unit on a point in front of it.
	/// </summary>
	protected bool goHome(int home = 0)
	{
		if(home == 2)
		{
			if(tracker_gui.bannerLocation[stats.ai_type == ai.charmed ? (1 - stats.faction) : stats.faction] != null)
			{
				if((myTransform.position - tracker_gui.bannerLocation[stats.ai_type == ai.charmed ? (1 - stats.faction) : stats.faction].position).sqrMagnitude > 50)
				{
					target = tracker_gui.bannerLocation[stats.ai_type == ai.charmed ? (1 - stats.faction) : stats.faction];
					updateVector(3);
					nav_agent.stoppingDistance = 2.0f;
					if((stats.ai_type == ai.charmed ? (1 - stats.faction) : stats.faction) == 0)
					{
						tgtINT = 331;
					}
					else
					{
						tgtINT = 330;
					}
					return true;
				}
				return false;
			}
		}
		if(home == 0 && tracker_gui.unit[stats.faction * 40] != null)
		{
				if((myTransform.position - tracker_gui.unit[stats.faction * 40].position).sqrMagnitude > 400)
				{
					target = tracker_gui.unit[stats.faction * 40];
					updateVector(0);
					nav_agent.stoppingDistance = 15;
					tgtINT = targetToInt(stats.faction,0,0);
					return true;
				}
			return false;
		}
		else if(home == 1 && tracker_gui.unit[(stats.faction * 40) + 5] != null)
		{
			target = tracker_gui.unit[(stats.faction * 40) + 5];
			updateVector(1);
			nav_agent.stoppingDistance = 2;
			tgtINT = targetToInt(stats.faction,1,0);
			return true;
		}
		if(stats.faction == 0)
		{
			if(tracker_gui.baseLocation[0] != null)
			{
				if((myTransform.position - tracker_gui.baseLocation[0].position).sqrMagnitude > 400)
				{
					target = tracker_gui.baseLocation[0];
					updateVector(0);
					nav_agent.stoppingDistance = 15;
					tgtINT = 441;
					return true;
				}			
			}
		}
		else
		{
			if(stats.startPosition != Vector3.zero)
			{
				if((myTransform.position - stats.startPosition).sqrMagnitude > 25)
				{
					target = null;
					updateVector(0);
					nav_agent.SetDestination(stats.startPosition);
					nav_agent.stoppingDistance = 2;
					tgtINT = 555;
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Always returns idle. On the first idle pass it turns the unit to face away from its first
	/// anchor found: banner, then slot 0, then base. position*2 - anchor mirrors the anchor through
	/// the unit, so a unit at (10,0,0) with its anchor at the origin looks toward (20,0,0).
	/// </summary>
	protected aiTask slackOff()
	{
		if(task != aiTask.idle)
		{
			anim.SetBool(an.lostBool, true);
			anim.SetBool(an.attackBool, false);
			anim.SetBool(an.runBool, false);
			if(tracker_gui.bannerLocation[stats.ai_type == ai.charmed ? (1 - stats.faction) : stats.faction] != null)
			{
				move_vector = (myTransform.position * 2) - tracker_gui.bannerLocation[stats.ai_type == ai.charmed ? (1 - stats.faction) : stats.faction].position;
			}
			else if(tracker_gui.unit[stats.faction * 40] != null)
			{
				move_vector = (myTransform.position * 2) - tracker_gui.unit[stats.faction * 40].position;
			}
			else if(tracker_gui.baseLocation[stats.faction] != null)
			{
				move_vector = (myTransform.position * 2) - tracker_gui.baseLocation[stats.faction].position;
			}
			else return aiTask.idle;
			move_vector.Set(move_vector.x, myTransform.position.y, move_vector.z);
			myTransform.LookAt(move_vector);
		}
		return aiTask.idle;
	}
	#endregion
	
	public virtual void sendAlarm()
	{
	}
	
	/// <summary>
	/// Flat slot index with 40 slots per faction, but with the faction flipped: faction 0, position
	/// 1, sub 2 gives 40 + 5 + 2 = 47, and intToTrans reads unit[47] directly.
	/// </summary>
	protected int targetToInt(int faction, int position, int sub_unit)
	{
		return ((1-faction) * 40) + (position * 5) + sub_unit;
	}
	
	/// <summary>
	/// Special codes map to banners and bases, 555 means no target, and any other number is a raw
	/// unit slot.
	/// </summary>
	protected Transform intToTrans(int num)
	{
		switch(num)
		{
			case 330:
				return tracker_gui.bannerLocation[0];
			case 331:
				return tracker_gui.bannerLocation[1];
			case 440:
				return tracker_gui.baseLocation[0];
			case 441:
				return tracker_gui.baseLocation[1];
			case 555:
				return null;
		}
		return tracker_gui.unit[num];
	}
}
