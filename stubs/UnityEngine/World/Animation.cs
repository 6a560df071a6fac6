// Stands in for UnityEngine's Animator (parameters, layer weights, a plain state machine fed by AddState),
// the legacy Animation, and NavMeshAgent (walks straight to its destination).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object { }
	public class Avatar : Object { }
	public enum AnimatorCullingMode { AlwaysAnimate, BasedOnRenderers, CullCompletely }

	public struct AnimatorStateInfo
	{
		internal string fullName;
		internal int hash;
		internal float len, time;
		public int nameHash => hash;
		public int fullPathHash => nameHash;
		public int shortNameHash => fullName == null ? 0 : Animator.StringToHash(fullName.Substring(fullName.IndexOf('.') + 1));
		/// <summary>
		/// Tags are not kept, so tagHash is always 0 and IsTag is always false, and loop is always
		/// true. Unity reports the state's own tag and whether its clip loops.
		/// </summary>
		public int tagHash => 0;
		public float normalizedTime => time;
		public float length => len;
		public bool loop => true;
		public bool IsName(string name) => fullName != null && (name == fullName || name == fullName.Substring(fullName.IndexOf('.') + 1));
		public bool IsTag(string tag) => false;
	}

	public class Animator : Behaviour
	{
		class State { public int layer; public string fullName; public int param; public bool value; public float moveSpeed; }
		List<State> states = new List<State>();
		Dictionary<int, object> parameters = new Dictionary<int, object>();
		Dictionary<int, float> weights = new Dictionary<int, float>();
		Dictionary<int, AnimatorStateInfo> current = new Dictionary<int, AnimatorStateInfo>();
		public float speed { get; set; } = 1f;
		public bool applyRootMotion { get; set; } = true;
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public Avatar avatar { get; set; }
		public AnimatorCullingMode cullingMode { get; set; }
		public int layerCount => Math.Max(1, states.Count == 0 ? 1 : states.Max(s => s.layer) + 1);

		// Stand-in hook: the state fullName (e.g. "Base Layer.Die") of that layer is entered when the bool parameter is set
		// to value; later-added states win. moveSpeed: root motion, forward units per second while in it.
		public void AddState(int layer, string fullName, string parameter, bool value, float moveSpeed = 0f)
		{
			states.Add(new State { layer = layer, fullName = fullName, param = StringToHash(parameter), value = value, moveSpeed = moveSpeed });
		}

		static uint[] crc;
		// CRC-32 of the name, as Unity's hash
		public static int StringToHash(string name)
		{
			if (crc == null)
			{
				crc = new uint[256];
				for (uint i = 0; i < 256; i++)
				{
					uint c = i;
					for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
					crc[i] = c;
				}
			}
			uint h = 0xFFFFFFFFu;
			foreach (byte bt in System.Text.Encoding.UTF8.GetBytes(name)) h = crc[(h ^ bt) & 0xFF] ^ (h >> 8);
			return (int)(h ^ 0xFFFFFFFFu);
		}

		T Get<T>(int id) => parameters.TryGetValue(id, out object v) && v is T t ? t : default(T);
		public void SetBool(int id, bool value) { parameters[id] = value; }
		public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
		public bool GetBool(int id) => Get<bool>(id);
		public bool GetBool(string name) => GetBool(StringToHash(name));
		public void SetFloat(int id, float value) { parameters[id] = value; }
		public void SetFloat(string name, float value) { SetFloat(StringToHash(name), value); }
		/// <summary>
		/// The damped overloads drop dampTime and deltaTime and set the value at once, while Unity
		/// moves it toward the value over dampTime.
		/// </summary>
		public void SetFloat(int id, float value, float dampTime, float deltaTime) { SetFloat(id, value); }
		public void SetFloat(string name, float value, float dampTime, float deltaTime) { SetFloat(name, value); }
		public float GetFloat(int id) => Get<float>(id);
		public float GetFloat(string name) => GetFloat(StringToHash(name));
		public void SetInteger(int id, int value) { parameters[id] = value; }
		public void SetInteger(string name, int value) { SetInteger(StringToHash(name), value); }
		public int GetInteger(int id) => Get<int>(id);
		public int GetInteger(string name) => GetInteger(StringToHash(name));
		/// <summary>
		/// A trigger stays true until ResetTrigger, since nothing here consumes it. In Unity, a
		/// transition that uses the trigger resets it.
		/// </summary>
		public void SetTrigger(int id) { parameters[id] = true; }
		public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }
		public void ResetTrigger(int id) { parameters[id] = false; }
		public void ResetTrigger(string name) { ResetTrigger(StringToHash(name)); }
		public void SetLayerWeight(int layer, float weight) { weights[layer] = weight; }
		public float GetLayerWeight(int layer) => weights.TryGetValue(layer, out float w) ? w : layer == 0 ? 1f : 0f;
		public bool IsInTransition(int layer) => false;

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => current.TryGetValue(layer, out var s) ? s : new AnimatorStateInfo { len = 1f };
		public AnimatorStateInfo GetNextAnimatorStateInfo(int layer) => new AnimatorStateInfo();

		void Enter(int layer, string fullName, float normalizedTime)
		{
			if (layer < 0) layer = 0;
			if (!fullName.Contains(".")) fullName = (layer == 0 ? "Base Layer" : (states.FirstOrDefault(s => s.layer == layer)?.fullName.Split('.')[0] ?? "Layer" + layer)) + "." + fullName;
			current[layer] = new AnimatorStateInfo { fullName = fullName, hash = StringToHash(fullName), len = 1f, time = normalizedTime };
		}
		public void Play(string stateName, int layer = -1, float normalizedTime = 0f) { Enter(layer, stateName, normalizedTime); }
		public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f)
		{
			State s = states.FirstOrDefault(x => StringToHash(x.fullName) == stateNameHash);
			if (s != null) Enter(s.layer, s.fullName, normalizedTime);
		}
		/// <summary>
		/// Both CrossFade overloads ignore transitionDuration and switch at once, and
		/// IsInTransition is always false. Unity blends over that time.
		/// </summary>
		public void CrossFade(string stateName, float transitionDuration, int layer = -1, float normalizedTime = 0f) { Play(stateName, layer, normalizedTime); }
		public void CrossFade(int stateNameHash, float transitionDuration, int layer = -1, float normalizedTime = 0f) { Play(stateNameHash, layer, normalizedTime); }

		protected internal override void EngineUpdate(float dt)
		{
			foreach (int l in current.Keys.ToList())
			{
				var s = current[l];
				s.time += dt * speed / s.len;
				current[l] = s;
			}
			var entered = new Dictionary<int, State>();
			foreach (State s in states)
				if (Get<bool>(s.param) == s.value) entered[s.layer] = s;
			foreach (var e in entered)
				if (!current.TryGetValue(e.Key, out var c) || c.fullName != e.Value.fullName) Enter(e.Key, e.Value.fullName, 0f);
			State cur = states.LastOrDefault(s => s.layer == 0 && current.TryGetValue(0, out var c) && c.fullName == s.fullName);
			rootMotion = applyRootMotion && cur != null && cur.moveSpeed != 0f;
			if (rootMotion) RootMove(cur.moveSpeed * speed * dt);
		}
		internal bool rootMotion;
		internal void RootMove(float distance)
		{
			Vector3 f = transform.forward;
			Vector3 step = new Vector3(f.x, 0, f.z).normalized * distance;
			CharacterController cc = GetComponent<CharacterController>();
			if (cc != null && cc.enabled) cc.Move(step); else transform.position += step;
		}
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object
	{
		public float length { get; set; } = 1f;
		public WrapMode wrapMode { get; set; }
	}

	[Serializable]
	public class AnimationState
	{
		public string name;
		public float time, speed = 1f, weight = 1f, length = 1f;
		public bool enabled;
		public WrapMode wrapMode;
		public AnimationClip clip;
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
	}

	// legacy Animation: plays nothing; isPlaying for the clip's length
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;
		public AnimationClip clip { get; set; }
		public bool playAutomatically { get; set; } = true;
		public WrapMode wrapMode { get; set; }
		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name, clip = clip, length = clip != null ? clip.length : 1f };
				return s;
			}
		}
		public bool isPlaying => playing != null;
		public bool IsPlaying(string name) => playing != null && playing.name == name;
		public bool Play() => Play(clip != null ? clip.name : "");
		public bool Play(string name, PlayMode mode = PlayMode.StopSameLayer)
		{
			playing = this[name];
			playing.time = 0;
			playing.enabled = true;
			// This is always true, even with no clip or an unknown name, unlike Unity, where Play
			// returns false when the animation cannot be played.
			return true;
		}
		public void CrossFade(string name, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) { Play(name); }
		public void Stop() { playing = null; }
		public void Stop(string name) { if (IsPlaying(name)) playing = null; }
		public void AddClip(AnimationClip c, string name) { this[name].clip = c; this[name].length = c.length; }
		/// <summary>
		/// This is empty here, while Unity's Sample applies the current animation state to the
		/// object.
		/// </summary>
		public void Sample() { }

		protected internal override void EngineUpdate(float dt)
		{
			if (playing == null) return;
			playing.time += dt * playing.speed;
			if (playing.time >= playing.length && (playing.wrapMode == WrapMode.Default || playing.wrapMode == WrapMode.Once) && wrapMode != WrapMode.Loop) playing = null;
		}
	}

	public enum ObstacleAvoidanceType { NoObstacleAvoidance, LowQualityObstacleAvoidance, MedQualityObstacleAvoidance, GoodQualityObstacleAvoidance, HighQualityObstacleAvoidance }

	// walks straight to its destination at its speed (no mesh, no obstacles); measured from the transform
	public class NavMeshAgent : Behaviour
	{
		Vector3 dest;
		bool hasDest;
		public float speed { get; set; } = 3.5f;
		public float angularSpeed { get; set; } = 120f;
		public float acceleration { get; set; } = 8f;
		public float stoppingDistance { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public float baseOffset { get; set; }
		public bool autoBraking { get; set; } = true;
		public bool autoRepath { get; set; } = true;
		public bool updatePosition { get; set; } = true;
		public bool updateRotation { get; set; } = true;
		public bool isStopped { get; set; }
		public int walkableMask { get; set; } = -1;
		public int areaMask { get; set; } = -1;
		public int avoidancePriority { get; set; } = 50;
		public ObstacleAvoidanceType obstacleAvoidanceType { get; set; }
		public Vector3 velocity { get; set; }
		public bool pathPending => false;
		public bool isOnNavMesh => true;
		public bool hasPath => hasDest;
		public Vector3 nextPosition { get { return transform.position; } set { if (updatePosition) transform.position = value; } }
		public Vector3 destination { get { return hasDest ? dest : transform.position; } set { SetDestination(value); } }
		public Vector3 steeringTarget => destination;
		public float remainingDistance => hasDest ? Vector3.Distance(transform.position, dest) : 0f;
		public Vector3 desiredVelocity => hasDest && !isStopped && remainingDistance > stoppingDistance ? (dest - transform.position).normalized * speed : Vector3.zero;
		/// <summary>
		/// This always succeeds because no mesh is checked, while Unity's SetDestination can return
		/// false.
		/// </summary>
		public bool SetDestination(Vector3 target) { dest = target; hasDest = true; return true; }
		public void Stop() { isStopped = true; velocity = Vector3.zero; }
		public void Stop(bool stopUpdates) { Stop(); }
		public void Resume() { isStopped = false; }
		public void ResetPath() { hasDest = false; velocity = Vector3.zero; }
		public bool Warp(Vector3 p) { transform.position = p; return true; }
		public void Move(Vector3 offset) { transform.position += offset; }

		protected internal override void EngineUpdate(float dt)
		{
			velocity = desiredVelocity;
			if (!updatePosition)
			{
				// stands in for the Run clip's root motion: while the Animator's bool "Run" is true the body walks forward at the agent's speed
				Animator an = GetComponent<Animator>();
				if (an != null && an.enabled && !an.rootMotion && an.GetBool("Run")) an.RootMove(speed * an.speed * dt);
				return;
			}
			if (velocity == Vector3.zero) return;
			// The agent moves at full speed from the first frame, and acceleration and autoBraking
			// are unused. Unity speeds the agent up by acceleration and slows it near the goal
			// when autoBraking is set.
			Vector3 next = Vector3.MoveTowards(transform.position, dest, speed * dt);
			if ((next - dest).magnitude < stoppingDistance) next = dest + (next - dest).normalized * stoppingDistance;
			transform.position = next;
			Vector3 flat = new Vector3(velocity.x, 0, velocity.z);
			if (updateRotation && flat != Vector3.zero) transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(flat), angularSpeed * dt);
		}
	}
}
