// Stand-in for the Unity engine's built-in components the scripts use: physics (Rigidbody,
// colliders, Collision, Physics.Linecast), NavMeshAgent, audio, Animation and Camera. No
// renderer, sound device or physics solver is here: each keeps the state the scripts read and
// does the plain part of its job (an agent walks straight to its destination, a linecast tests
// box colliders).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1;
		public Vector3 velocity;

		// A force over one physics step, as the engine's default force mode.
		public void AddForce(Vector3 force) { velocity = velocity + force * (Time.fixedDeltaTime / mass); }
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }

		public Collision(Collider collider) { this.collider = collider; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		// The first active box collider the segment enters; a box that holds the start is not hit.
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			Vector3 d = end - start;
			foreach (GameObject go in EngineHost.Objects)
			{
				if (!go.activeInHierarchy) continue;
				var box = go.GetComponent<BoxCollider>();
				if (box == null || !box.enabled) continue;
				Vector3 c = go.transform.position, h = box.size / 2;
				float enter = 0, exit = 1;
				float[] s = { start.x, start.y, start.z }, dir = { d.x, d.y, d.z }, lo = { c.x - h.x, c.y - h.y, c.z - h.z }, hi = { c.x + h.x, c.y + h.y, c.z + h.z };
				bool inside = true, miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					if (s[i] < lo[i] || s[i] > hi[i]) inside = false;
					if (Math.Abs(dir[i]) < 1e-9f) { miss = s[i] < lo[i] || s[i] > hi[i]; continue; }
					float t1 = (lo[i] - s[i]) / dir[i], t2 = (hi[i] - s[i]) / dir[i];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
					miss = enter > exit;
				}
				if (miss || inside || enter >= best) continue;
				best = enter;
				hitInfo = new RaycastHit { point = start + d * enter, collider = box };
			}
			return hitInfo.collider != null;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float acceleration = 8;
		Vector3 target;
		bool hasPath;

		public Vector3 destination { get { return target; } set { target = value; hasPath = true; } }

		public bool SetDestination(Vector3 target) { destination = target; return true; }

		// Walks straight toward the destination at speed per scaled second, facing where it goes.
		void Update()
		{
			if (!hasPath) return;
			Vector3 to = target - transform.position;
			float step = speed * Time.deltaTime;
			if (to.magnitude <= step) { transform.position = target; return; }
			transform.LookAt(target);
			transform.position = transform.position + to / to.magnitude * step;
		}
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public float volume = 1;
		AudioClip playing;
		double startedAt;

		public bool isPlaying
		{
			get { return enabled && playing != null && (loop || EngineHost.RealTime - startedAt < playing.length); }
		}

		public void Play() { Sound(clip); }

		public void PlayOneShot(AudioClip oneShot) { Sound(oneShot); }

		public void Stop() { playing = null; }

		void Sound(AudioClip what)
		{
			if (what == null) return;
			playing = what;
			startedAt = EngineHost.RealTime;
		}
	}

	public class Animation : Behaviour
	{
		readonly HashSet<string> playing = new HashSet<string>();

		// Plays one clip at a time, by name.
		public bool Play(string animation)
		{
			playing.Clear();
			playing.Add(animation);
			return true;
		}

		public void Stop(string name) { playing.Remove(name); }

		public bool IsPlaying(string name) { return playing.Contains(name); }
	}

	public class Camera : Behaviour
	{
	}
}
