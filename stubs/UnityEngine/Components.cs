// Stand-in for Unity's engine: camera, renderers, text, sprites, sound, 2D colliders and the touch keyboard.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);

		// The active camera tagged MainCamera.
		public static Camera main { get { return Engine.cameras.Find(c => c.gameObject.activeInHierarchy && c.CompareTag("MainCamera")); } }

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float aspect = rect.width * Screen.width / (rect.height * Screen.height);
			Vector3 p = transform.position;
			// Treats the camera as orthographic and unrotated, and passes v.z through as the world
			// z. Unity takes that z as a distance in front of the camera.
			return new Vector3(p.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, p.y + (v.y - 0.5f) * 2 * orthographicSize, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			return ViewportToWorldPoint(new Vector3((s.x / Screen.width - rect.x) / rect.width, (s.y / Screen.height - rect.y) / rect.height, s.z));
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";

		// Taken from the sprite's size and the scale.
		public Bounds bounds
		{
			get
			{
				// Only a sprite renderer has a size here, and any other renderer gives zero
				// bounds, unlike Unity, which measures meshes too.
				SpriteRenderer r = this as SpriteRenderer;
				Vector2 size = r != null && r.sprite != null ? r.sprite.size : Vector2.zero;
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), 0));
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TrailRenderer : Renderer
	{
		public float time;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	// A blank placeholder with a size.
	public class Sprite : Object
	{
		public Vector2 size;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	// Plays nothing, but keeps what would sound.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		double until;

		public bool isPlaying { get { return Engine.realTime < until; } }
		public void Play() { PlayOneShot(clip, 1); }

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip == null) return;
			until = System.Math.Max(until, Engine.realTime + clip.length);
			if (!mute) Engine.sounds.Add(clip.name);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			if (clip != null) Engine.sounds.Add(clip.name);
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size;
	}

	public enum TouchScreenKeyboardType { Default }

	public class TouchScreenKeyboard
	{
		public string text;
		public bool active, done;

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure)
		{
			return new TouchScreenKeyboard { text = text, active = true };
		}
	}
}
