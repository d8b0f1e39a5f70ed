// Stands in for the Unity engine: cameras, rays and 2D colliders.
using System;

namespace UnityEngine
{
	/// <summary>
	/// A camera; one screen pixel is one unit of the world.
	/// </summary>
	public class Camera : Component
	{
		/// <summary>
		/// The scene's first active camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Array.Find(FindObjectsOfType<Camera>(), c => c.tag == "MainCamera"); } }

		/// <summary>
		/// A ray into the scene from the camera's x,y plus the screen point.
		/// </summary>
		public virtual Ray ScreenPointToRay (Vector3 position)
		{
			var at = transform.position;
			return new Ray(new Vector3(at.x + position.x, at.y + position.y, at.z), new Vector3(0, 0, 1));
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public class Collider2D : Component
	{
	}

	/// <summary>
	/// A box around the object's position.
	/// </summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size;

		public BoxCollider2D ()
		{
			size = new Vector2(1, 1);
		}
	}

	public static class Physics2D
	{
		/// <summary>
		/// The nearest (smallest z) active collider whose box holds the ray's x,y, or a hit with a null
		/// collider.
		/// </summary>
		public static RaycastHit2D GetRayIntersection (Ray ray, float distance = Mathf.Infinity)
		{
			var hit = new RaycastHit2D();
			foreach (var box in Object.FindObjectsOfType<BoxCollider2D>()) {
				var at = box.transform.position;
				if (Math.Abs(ray.origin.x - at.x) <= box.size.x / 2 && Math.Abs(ray.origin.y - at.y) <= box.size.y / 2
					&& (hit.collider == null || at.z < hit.collider.transform.position.z))
					hit.collider = box;
			}
			return hit;
		}
	}
}
