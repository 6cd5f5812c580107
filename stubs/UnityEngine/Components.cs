// Stand-in for the Unity engine's audio, animation, particle and 2D physics components: plain components that keep the state the scripts set.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	// No sound is made; the source keeps the settings the scripts give it. A clip has no length here, so a
	// one-shot play ends at once; a looping one plays until paused.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool playOnAwake = true;
		bool m_bPlaying;

		public bool isPlaying { get { return m_bPlaying && loop; } }
		public void Play() { m_bPlaying = true; }
		public void Pause() { m_bPlaying = false; }
	}

	// No clip data exists here, so a played animation ends at once: isPlaying is false after Play.
	public class Animation : Behaviour
	{
		// There is no clip data: a clip that is played runs for one second of game time.
		const float c_fClipLength = 1.0f;
		string m_sClip;
		float m_fEndTime = -1.0f;

		public bool isPlaying { get { return Time.time < m_fEndTime; } }
		public bool Play() { return Play(""); }
		public bool Play(string animation)
		{
			m_sClip = animation;
			m_fEndTime = Time.time + c_fClipLength;
			return true;
		}
		public bool IsPlaying(string name) { return isPlaying && m_sClip == name; }

		// The events of the clip that plays by itself, as "time FunctionName [argument]": once that much game time has
		// passed the function is sent to the object by name (with its argument, a number or text as the function takes it),
		// as a clip's events are.
		public List<string> events = new List<string>();
		int m_nFired;
		float m_fStartTime = -1.0f;

		internal void FireDueEvents()
		{
			if (events.Count == 0) return;
			if (m_fStartTime < 0.0f) m_fStartTime = Time.time;
			while (m_nFired < events.Count)
			{
				string[] parts = events[m_nFired].Split(' ');
				if (Time.time - m_fStartTime < float.Parse(parts[0], CultureInfo.InvariantCulture)) break;
				m_nFired++;
				object arg = parts.Length < 3 ? null : int.TryParse(parts[2], out int n) ? n : (object)parts[2];
				gameObject.SendMessage(parts[1], arg, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	// No clip data: playing a state does nothing, except for the states the prefab lists as ending with the object
	// turned off (a clip that keys the object's active state): a clip runs one second of game time, then the object goes off.
	public class Animator : Behaviour
	{
		public List<string> hideStates = new List<string>();
		float m_fHideTime = -1.0f;
		public void Play(string stateName) { m_fHideTime = hideStates.Contains(stateName) ? Time.time + 1.0f : -1.0f; }

		internal void HideWhenDone()
		{
			if (m_fHideTime < 0.0f || Time.time < m_fHideTime) return;
			m_fHideTime = -1.0f;
			gameObject.SetActive(false);
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
		public Vector2 offset = Vector2.zero;
	}

	// Nothing collides here; the type names a message's parameter.
	public class Collision
	{
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	// No physics world runs here: a ray hits the enabled box colliders of active objects whose box (the object's
	// position plus offset, unscaled) holds its origin, in scene order.
	public static class Physics2D
	{
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction)
		{
			List<RaycastHit2D> hits = new List<RaycastHit2D>();
			foreach (BoxCollider2D box in Object.FindObjectsOfType(typeof(BoxCollider2D)))
			{
				Vector3 vCenter = box.transform.position + new Vector3(box.offset.x, box.offset.y, 0f);
				if (box.enabled && Mathf.Abs(origin.x - vCenter.x) <= box.size.x / 2f && Mathf.Abs(origin.y - vCenter.y) <= box.size.y / 2f)
					hits.Add(new RaycastHit2D { collider = box });
			}
			return hits.ToArray();
		}
	}

	public struct LayerMask
	{
		// The project's layers: the engine's built-in ones, then the game's own from 8.
		static readonly Dictionary<string, int> s_dicLayers = new Dictionary<string, int>
		{
			{ "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 },
			{ "Monster", 8 }, { "Tower", 9 }, { "PopupOffset_I", 10 }, { "PopupOffset_II", 11 },
		};

		public static int NameToLayer(string layerName) { return s_dicLayers.TryGetValue(layerName, out int n) ? n : -1; }
	}
}
