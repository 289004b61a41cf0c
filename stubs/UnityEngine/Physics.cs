// Stand-in for Unity 4's camera and physics queries, not a rebuild of them: an orthographic camera along +z, and
// raycasts against colliders that are boxes of their object's position and localScale.
using System.Linq;

namespace UnityEngine {
	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public struct LayerMask {
		public int value;
	}

	public class Collision {
		public GameObject gameObject;
	}

	/// <summary>An orthographic size of 5: the screen's height is 10 units.</summary>
	public class Camera : Behaviour {
		public static Camera main {
			get { return Engine.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		float pixelsPerUnit {
			get { return Screen.height / 10f; }
		}

		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 p = transform.position;
			return new Ray { origin = new Vector3(p.x + (position.x - Screen.width / 2f) / pixelsPerUnit, p.y + (position.y - Screen.height / 2f) / pixelsPerUnit, p.z) };
		}

		/// <summary>For the host: where a point of the world stands on the screen.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 p = transform.position;
			return new Vector3(Screen.width / 2f + (position.x - p.x) * pixelsPerUnit, Screen.height / 2f + (position.y - p.y) * pixelsPerUnit, position.z - p.z);
		}
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			return Raycast(ray, out hitInfo, float.PositiveInfinity, -1);
		}

		/// <summary>The nearest enabled collider of an active object on the mask's layers.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = new RaycastHit();
			float best = distance;
			foreach(GameObject g in Engine.scene){
				Collider c = g.collider;
				if(c == null || !c.enabled || !g.activeInHierarchy || (layerMask & (1 << g.layer)) == 0)
					continue;
				Vector3 p = g.transform.position, s = g.transform.localScale;
				float d = p.z - ray.origin.z;
				if(d >= 0 && d <= best && System.Math.Abs(ray.origin.x - p.x) <= System.Math.Abs(s.x) / 2 && System.Math.Abs(ray.origin.y - p.y) <= System.Math.Abs(s.y) / 2){
					best = d;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
