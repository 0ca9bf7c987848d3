// Stand-in for the Unity engine: not the engine, only enough of it for the game's scripts to run.
namespace UnityEngine
{
	// Projects through the camera's transform and viewport rect; screen z is the distance in front.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0, 0, 1, 1);

		// The enabled camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					var c = go.GetComponent<Camera>();
					if (c && c.enabled) return c;
				}
				return null;
			}
		}

		// Half the view's width and height at distance z.
		private Vector2 HalfSize(float z)
		{
			float h = orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector2(h * rect.width * Screen.width / (rect.height * Screen.height), h);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			var half = HalfSize(p.z);
			float x = ((p.x - rect.x * Screen.width) / (rect.width * Screen.width) * 2 - 1) * half.x;
			float y = ((p.y - rect.y * Screen.height) / (rect.height * Screen.height) * 2 - 1) * half.y;
			return transform.position + transform.rotation * new Vector3(x, y, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			var half = HalfSize(local.z);
			float x = (local.x / half.x + 1) / 2 * rect.width * Screen.width + rect.x * Screen.width;
			float y = (local.y / half.y + 1) / 2 * rect.height * Screen.height + rect.y * Screen.height;
			return new Vector3(x, y, local.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			var origin = ScreenToWorldPoint(new Vector3(p.x, p.y, 0));
			return new Ray(origin, ScreenToWorldPoint(new Vector3(p.x, p.y, 1)) - origin);
		}
	}
}
