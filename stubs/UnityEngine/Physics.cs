// Stand-in for the Unity engine, the host that loads the game's scripts: the camera, colliders,
// rigidbodies and rays, computed for real in the play plane's world.
using System;

namespace UnityEngine {

	// An orthographic camera looking along +z; orthographicSize is half the view's height.
	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f;
		public int pixelWidth = 1280;
		public int pixelHeight = 720;

		public static Camera main { get { return GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> (); } }

		public Vector3 ViewportToWorldPoint (Vector3 point) {
			float height = 2 * orthographicSize;
			return transform.position + new Vector3 ((point.x - 0.5f) * height * pixelWidth / pixelHeight, (point.y - 0.5f) * height, point.z);
		}

		public Ray ScreenPointToRay (Vector3 pixels) {
			return new Ray { origin = ViewportToWorldPoint (new Vector3 (pixels.x / pixelWidth, pixels.y / pixelHeight, nearClipPlane)), direction = Vector3.forward };
		}
	}

	public struct Ray {
		internal Vector3 origin, direction;
	}

	public struct RaycastHit {
		public Vector3 point;
	}

	// A box: its object's localScale around its position.
	public class Collider : Component {
		internal Vector3 min { get { return transform.position - Size () * 0.5f; } }
		internal Vector3 max { get { return transform.position + Size () * 0.5f; } }

		Vector3 Size () {
			return new Vector3 (Math.Abs (transform.localScale.x), Math.Abs (transform.localScale.y), Math.Abs (transform.localScale.z));
		}

		internal bool Overlaps (Collider other) {
			Vector3 a = min, b = max, c = other.min, d = other.max;
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}

		// How far along the ray it is met, or infinity.
		internal float Meet (Ray ray) {
			float near = 0, far = float.PositiveInfinity;
			Vector3 a = min, b = max, o = ray.origin, d = ray.direction;
			if (Slab (o.x, d.x, a.x, b.x, ref near, ref far) && Slab (o.y, d.y, a.y, b.y, ref near, ref far) && Slab (o.z, d.z, a.z, b.z, ref near, ref far)) return near;
			return float.PositiveInfinity;
		}

		static bool Slab (float origin, float direction, float min, float max, ref float near, ref float far) {
			if (direction == 0) return origin >= min && origin <= max;
			float a = (min - origin) / direction, b = (max - origin) / direction;
			near = Math.Max (near, Math.Min (a, b));
			far = Math.Min (far, Math.Max (a, b));
			return near <= far;
		}
	}

	public static class Physics {
		// The nearest collider the ray meets within maxDistance.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) {
			float nearest = float.PositiveInfinity;
			foreach (Collider collider in Engine.Colliders ()) nearest = Math.Min (nearest, collider.Meet (ray));
			hitInfo = new RaycastHit ();
			if (nearest > maxDistance) return false;
			hitInfo.point = ray.origin + ray.direction * nearest;
			return true;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;
		public float drag;
		Vector3 force;

		public void AddForce (Vector3 force) {
			this.force = this.force + force;
		}

		// The forces added since the last step push it, drag slows it, and it moves.
		internal void Step (float deltaTime) {
			velocity = (velocity + force * (deltaTime / mass)) * (1 / (1 + drag * deltaTime));
			force = new Vector3 ();
			transform.position = transform.position + velocity * deltaTime;
		}
	}

	public class CharacterController : Component {
	}

	public class ParticleSystem : Component {
		public float startSize;
	}

	public class TextMesh : Component {
		public string text;
	}
}
