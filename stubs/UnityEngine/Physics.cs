// Part of the plain UnityEngine stand-in: stands in for Camera (screen <-> world), Physics.Raycast against box
// colliders, Collider/BoxCollider, Rigidbody (moved by the fixed step, no collisions solved), Collision, RaycastHit.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float fov { get { return fieldOfView; } set { fieldOfView = value; } }
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float depth { get; set; }
		/// <summary>
		/// In Unity, Camera.aspect is public and can be set. Here it is internal and always read
		/// from Screen.width over Screen.height.
		/// </summary>
		internal float aspect { get { return (float)Screen.width / Screen.height; } }

		// enabled cameras of active objects
		public static Camera[] allCameras
		{
			get
			{
				var cameras = new List<Camera>();
				foreach (GameObject go in Engine.SceneObjects())
					if (go.Live)
						foreach (Camera c in go.GetComponents<Camera>())
							if (c.enabled)
								cameras.Add(c);
				return cameras.ToArray();
			}
		}

		/// <summary>
		/// Empty here, so the shader and tag are ignored; Unity's Camera renders with the
		/// replacement shader after this call.
		/// </summary>
		public void SetReplacementShader(Shader shader, string replacementTag) { }

		/// <summary>
		/// The near plane is fixed at 0.3, which is Unity's default. Unity exposes nearClipPlane as
		/// a settable property, but here every ray from ScreenPointToRay starts 0.3 in front of the
		/// camera.
		/// </summary>
		const float NearClipPlane = 0.3f;

		// half the view's extent at distance 1 (perspective) or in world units (orthographic)
		Vector2 HalfExtent
		{
			get
			{
				float halfHeight = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
				return new Vector2(halfHeight * aspect, halfHeight);
			}
		}

		// the camera-space point at that distance in front of the camera
		Vector3 CameraPoint(Vector3 screen, float distance)
		{
			Vector2 half = HalfExtent;
			float nx = screen.x / Screen.width * 2f - 1f, ny = screen.y / Screen.height * 2f - 1f;
			float scale = orthographic ? 1f : distance;
			return new Vector3(nx * half.x * scale, ny * half.y * scale, distance);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Transform t = transform;
			Vector3 near = t.position + t.rotation * CameraPoint(position, NearClipPlane);
			return new Ray(near, orthographic ? t.forward : near - t.position);
		}

		// z: distance in front of the camera
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Transform t = transform;
			return t.position + t.rotation * CameraPoint(position, position.z);
		}

		internal Vector2 WorldToScreen(Vector3 world)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			Vector2 half = HalfExtent;
			float scale = orthographic ? 1f : local.z;
			float nx = local.x / (half.x * scale), ny = local.y / (half.y * scale);
			return new Vector2((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height);
		}
	}

	public class PhysicMaterial : Object
	{
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public PhysicMaterial material { get; set; }

		// the transform of the rigidbody the collider belongs to (on its object or above), else its own
		internal Transform BodyTransform
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() != null)
						return t;
				return transform;
			}
		}

		// distance along the ray to the collider's surface, or -1
		internal virtual float Hit(Ray ray) { return -1f; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;

		// slab test in the box's own space, where the transform's rotation and scale are undone
		internal override float Hit(Ray ray)
		{
			Transform t = transform;
			Vector3 origin = t.InverseTransformPoint(ray.origin);
			Vector3 direction = t.InverseTransformPoint(ray.origin + ray.direction) - origin;
			float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z }, h = { size.x * 0.5f, size.y * 0.5f, size.z * 0.5f };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1E-09f)
				{
					if (Math.Abs(o[i]) > h[i])
						return -1f;
					continue;
				}
				float a = (-h[i] - o[i]) / d[i], b = (h[i] - o[i]) / d[i];
				enter = Math.Max(enter, Math.Min(a, b));
				exit = Math.Min(exit, Math.Max(a, b));
			}
			return enter >= 0f && enter <= exit ? enter : -1f;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider?.BodyTransform; } }
	}

	public static class Physics
	{
		internal static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		// the nearest enabled collider of an active object; layer 2 (Ignore Raycast) is skipped
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default(RaycastHit);
			float nearest = float.PositiveInfinity;
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (!go.Live || go.layer == 2)
					continue;
				foreach (Collider c in go.GetComponents<Collider>())
				{
					if (!c.enabled)
						continue;
					float d = c.Hit(ray);
					if (d >= 0f && d <= distance && d < nearest)
					{
						nearest = d;
						hitInfo = new RaycastHit { collider = c };
					}
				}
			}
			return hitInfo.collider != null;
		}
	}

	public sealed class Collision
	{
		readonly Collider _other;

		internal Collision(Collider other) { _other = other; }

		public Transform transform { get { return _other.BodyTransform; } }
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezePosition = 14,
		FreezeRotation = 112
	}

	public enum CollisionDetectionMode
	{
		Discrete = 0,
		Continuous = 1
	}

	/// <summary>
	/// Step only integrates velocity and spin into the transform, and no collider ever stops the
	/// body. Unity's Rigidbody also resolves contacts with other colliders.
	/// </summary>
	public class Rigidbody : Component
	{
		Vector3 _force;

		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public RigidbodyConstraints constraints { get; set; }
		/// <summary>
		/// This is only stored: nothing in this stub reads it, so it has no effect, unlike Unity,
		/// where it selects how collisions are detected.
		/// </summary>
		public CollisionDetectionMode collisionDetectionMode { get; set; }

		public void AddForce(Vector3 force) { _force += force; }

		// one fixed step: forces, gravity and drag change the velocities, which move the transform
		internal void Step(float dt)
		{
			if (isKinematic)
			{
				_force = Vector3.zero;
				return;
			}
			Vector3 v = velocity + _force * (dt / mass);
			_force = Vector3.zero;
			if (useGravity)
				v += Physics.gravity * dt;
			v *= Math.Max(0f, 1f - drag * dt);
			Vector3 w = angularVelocity * Math.Max(0f, 1f - angularDrag * dt);
			velocity = v = Keep(v, RigidbodyConstraints.FreezePositionX, RigidbodyConstraints.FreezePositionY, RigidbodyConstraints.FreezePositionZ);
			angularVelocity = w = Keep(w, RigidbodyConstraints.FreezeRotationX, RigidbodyConstraints.FreezeRotationY, RigidbodyConstraints.FreezeRotationZ);
			Transform t = transform;
			t.position += v * dt;
			float speed = w.magnitude;
			if (speed > 0f)
				t.rotation = Quaternion.AngleAxis(speed * dt * Mathf.Rad2Deg, w) * t.rotation;
		}

		Vector3 Keep(Vector3 v, RigidbodyConstraints x, RigidbodyConstraints y, RigidbodyConstraints z)
		{
			return new Vector3((constraints & x) != 0 ? 0f : v.x, (constraints & y) != 0 ? 0f : v.y, (constraints & z) != 0 ? 0f : v.z);
		}
	}
}
