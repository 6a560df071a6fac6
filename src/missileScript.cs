using UnityEngine;

// A flying missile: set_stats launches it at a target; FixedUpdate moves it, sweeps each step for hits
// (units, shields, ground) and steers homing and arc shots; colliTrigger resolves a hit; explode ends it.
public class missileScript : MonoBehaviour
{
	public float damage;
	public d_type damageType;
	public float Velocity;
	public float Accelaration;
	public float Life;
	public float ElapsedTime;
	public statsController caster;
	public Transform target1;
	public Vector3 targetHeight;
	public Vector3 targetPos;
	public bool tracking;
	public bool netCopy;
	public int element;
	public GameObject explosion;
	public missileType type;
	public spellEnum id;
	public float mp;
	public float qg = 10f;
	public float homingDamping = 0.5f;
	public string[] explodeSound = new string[0];
	public int sound;
	[HideInInspector]
	public rangedWeaponScript weapScript;
	[HideInInspector]
	public statsController health;
	[HideInInspector]
	public statsController reflectCaster;
	public Bounds? reflectBound;
	public Bounds? explodeBound;
	protected RaycastHit hit;
	protected Quaternion rotation;
	protected Transform myTrans;
	// the last collider the missile flew through (a shield that let it pass, an own unit)
	Collider passed;
	Vector3 arcStart;

	protected virtual void Awake()
	{
		myTrans = transform;
	}

	// launched by a spell (GOM.missileInstA) or as its network copy (nc = true)
	public void set_stats(float d, d_type dt, float s, float a, float t, statsController mage, Transform target, float m, missileType mt, spellEnum i = spellEnum.none, bool nc = false)
	{
		launch(d, dt, s, a, t, mage, target, m, mt, spellMethods.spellElement(i), i);
		netCopy = nc;
	}

	// launched by a ranged unit's weapon
	public virtual void set_stats(float d, d_type dt, float s, float a, float t, statsController mage, Transform target, float m, missileType mt, rangedWeaponScript ws, int ele, spellEnum i = 0)
	{
		launch(d, dt, s, a, t, mage, target, m, mt, ele, i);
		weapScript = ws;
	}

	void launch(float d, d_type dt, float s, float a, float t, statsController mage, Transform target, float m, missileType mt, int ele, spellEnum i)
	{
		if (myTrans == null) myTrans = transform;
		damage = d;
		damageType = dt;
		Velocity = s;
		Accelaration = a;
		Life = t;
		caster = mage;
		target1 = target;
		CharacterController cc = target1.GetComponent<CharacterController>();
		targetHeight = cc != null ? cc.center*target1.localScale.x : Vector3.up*1.4f;
		mp = m;
		type = mt;
		id = i;
		element = ele;
		ElapsedTime = 0;
		if (explosion != null)
		{
			explosion.transform.position = Vector3.zero;
			explosion.SetActive(false);
		}
		myTrans.LookAt(target1.position + targetHeight);
		// homing and arc shots start pitched up
		if (mt != missileType.straight) myTrans.eulerAngles = new Vector3(-40, myTrans.eulerAngles.y, myTrans.eulerAngles.z);
		targetPos = target1.position + targetHeight;
		tracking = true;
	}

	protected virtual void FixedUpdate()
	{
		if (!tracking) return;
		if (ElapsedTime == 0) arcStart = myTrans.position;
		ElapsedTime += Time.deltaTime;
		if (ElapsedTime > Life)
		{
			tracking = false;
			explode();
			return;
		}
		Velocity += Accelaration*Time.deltaTime;
		float step = Velocity*Time.deltaTime;
		float dist;
		// a network copy reflects or explodes where its owner said
		if (netCopy && reflectBound != null && reflectBound.Value.IntersectRay(new Ray(myTrans.position, myTrans.forward), out dist) && dist <= Mathf.Max(0.2f, step))
		{
			reflectBound = null;
			reflect(reflectCaster);
			return;
		}
		if (netCopy && explodeBound != null && explodeBound.Value.IntersectRay(new Ray(myTrans.position, myTrans.forward), out dist) && dist <= Mathf.Max(0.2f, step))
		{
			tracking = false;
			explode();
			return;
		}
		if (Physics.Raycast(myTrans.position, myTrans.forward, out hit, step, intMask.shootable) && hit.collider != passed)
		{
			myTrans.position = hit.point;
			passed = hit.collider;
			colliTrigger(hit.collider);
			return;
		}
		myTrans.position += myTrans.forward*step;
		if (target1 != null)
		{
			Vector3 aim = target1.position + targetHeight;
			// reached the target's body
			if ((aim - myTrans.position).sqrMagnitude <= Mathf.Max(1f, step*step) && target1.GetComponent<Collider>() != null)
			{
				colliTrigger(target1.GetComponent<Collider>());
				return;
			}
			if (type == missileType.homing)
			{
				rotation = Quaternion.LookRotation(aim - myTrans.position);
				myTrans.rotation = Quaternion.Slerp(myTrans.rotation, rotation, Time.deltaTime*homingDamping*Velocity);
			}
			targetPos = aim;
		}
		// an arc: a parabola from the launch point, leaving at 40 degrees, down onto the target point
		if (type == missileType.arc)
		{
			Vector3 ahead = targetPos - myTrans.position, done = myTrans.position - arcStart;
			ahead.y = done.y = 0;
			float d = Mathf.Max(0.01f, done.magnitude + ahead.magnitude), x = done.magnitude/d, rise = targetPos.y - arcStart.y;
			float slope = rise/d + (0.84f*d - rise)*(1 - 2*x)/d;
			myTrans.rotation = Quaternion.LookRotation(ahead.normalized + Vector3.up*slope);
		}
	}

	public virtual void colliTrigger(Collider other)
	{
		if (caster != null && other.gameObject == caster.gameObject) return;
		if (other.gameObject.layer == 15)
		{
			shieldScript s = other.gameObject.GetComponent<shieldScript>();
			if (s == null) return;
			switch (s.hitShield(damageType, ref damage, mp))
			{
			case shieldEffect.nullify:
				tracking = false;
				explode();
				break;
			case shieldEffect.reflect:
				reflect(s.casterStats);
				break;
			}
			return;
		}
		health = other.transform.root.GetComponent<statsController>();
		if (health != null)
		{
			// own units are flown through, unless the missile was aimed at them
			if (caster != null && health.faction == caster.faction && health.myTrans != target1) return;
			if (health.dead) return;
			if (!netCopy)
			{
				if (caster != null) health.take_damage(damageType, damage, caster, false);
				else health.take_damage(damageType, damage);
			}
		}
		tracking = false;
		explode();
	}

	// sent back at its caster, now on newCaster's side
	public void reflect(statsController newCaster)
	{
		if (caster != null)
		{
			target1 = caster.myTrans;
			targetHeight = caster.cc != null ? caster.cc.center*caster.myTrans.localScale.x : Vector3.up*1.4f;
			targetPos = target1.position + targetHeight;
		}
		caster = newCaster;
		myTrans.LookAt(myTrans.position - myTrans.forward);
	}

	public virtual void explode()
	{
		if (sound >= 0 && sound < explodeSound.Length) MasterAudio.PlaySound3DAtTransformAndForget(explodeSound[sound], myTrans);
		if (explosion != null)
		{
			explosion.transform.parent = null;
			explosion.transform.position = myTrans.position;
			explosion.SetActive(true);
			Destroy(explosion, 3f);
		}
		Destroy(gameObject);
	}
}
