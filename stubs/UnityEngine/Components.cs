// Stand-in for the Unity engine: not the engine, only enough of it for the game's scripts to run.
// Plain data: nothing here simulates physics, animation, particles, sound or drawing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;

		// Adds what one fixed step of the torque adds, for a unit inertia.
		public void AddTorque(Vector3 torque) { angularVelocity += torque * Time.fixedDeltaTime; }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;

		// Adds what one fixed step of the force at that point adds, for a unit mass and inertia.
		public void AddForceAtPosition(Vector2 force, Vector2 position)
		{
			var arm = position - (Vector2)transform.position;
			velocity += force * Time.fixedDeltaTime;
			angularVelocity += (arm.x * force.y - arm.y * force.x) * Time.fixedDeltaTime * Mathf.Rad2Deg;
		}
	}

	public class Collider : Component { }

	public class Collider2D : Component
	{
		public bool isTrigger;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
	}

	// Made by the host that delivers the collision.
	public class Collision
	{
		public GameObject gameObject;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public Vector2 relativeVelocity;
		public ContactPoint2D[] contacts;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Animator : Behaviour
	{
		private readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public void SetTrigger(string name) { parameters[name] = true; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { bool value; return parameters.TryGetValue(name, out value) && value; }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = clip != null; }
	}

	// A new texture is opaque white.
	public class Texture2D : Object
	{
		private readonly Color[] pixels;
		public int width { get; private set; }
		public int height { get; private set; }

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
			Array.Fill(pixels, Color.white);
		}

		// Coordinates are clamped to the edges.
		public Color GetPixel(int x, int y)
		{
			return pixels[(int)Mathf.Clamp(y, 0, height - 1) * width + (int)Mathf.Clamp(x, 0, width - 1)];
		}

		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
	}

	public class Sprite : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class ExecuteInEditMode : Attribute { }

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}
}
