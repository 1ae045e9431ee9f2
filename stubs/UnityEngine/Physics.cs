// Stand-in for the Unity engine (not rebuilt here): an orthographic camera looking down +z, box
// colliders and the ray that picks them.
namespace UnityEngine
{
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			float unitsPerPixel = 2 * orthographicSize / Screen.height;
			Vector3 center = transform.position;
			return new Vector3(center.x + (point.x - Screen.width / 2f) * unitsPerPixel, center.y + (point.y - Screen.height / 2f) * unitsPerPixel, center.z + point.z);
		}

		public Ray ScreenPointToRay(Vector3 point)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(point.x, point.y, 0)), new Vector3(0, 0, 1));
		}
	}

	public class Collider : Component
	{
		/// <summary>
		/// For the host: the box's size, centred on the object.
		/// </summary>
		public Vector3 size = new Vector3(1, 1, 1);

		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest active collider on a layer of the mask whose box the ray (along +z) passes through.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject gameObject in GameObject.all)
			{
				Collider collider = gameObject.collider;
				if (collider == null || !gameObject.activeInHierarchy || (layerMask & 1 << gameObject.layer) == 0)
					continue;
				Bounds box = collider.bounds;
				float front = box.center.z - box.size.z / 2 - ray.origin.z;
				if (Mathf.Abs(ray.origin.x - box.center.x) <= box.size.x / 2 && Mathf.Abs(ray.origin.y - box.center.y) <= box.size.y / 2
					&& front + box.size.z >= 0 && front <= distance && front < nearest)
				{
					nearest = front;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
