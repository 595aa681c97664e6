/// <summary>
/// While the first touch rests or drags over a rigidbody, it snaps that body to the touch point
/// projected 5 units in front of the main camera.
/// </summary>
[System.Serializable]
public class TouchRaycastMover : UnityEngine.MonoBehaviour {
	 public TouchRaycastMover () {
	}
	 public virtual void Update () {
		if (UnityEngine.Input.touchCount > 0) {
			// ScreenToWorldPoint uses the z of 5 as the distance from the camera, while
			// ScreenPointToRay ignores it.
			UnityEngine.Vector3 tp = new UnityEngine.Vector3(UnityEngine.Input.GetTouch(0).position.x, UnityEngine.Input.GetTouch(0).position.y, 5);
			UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
			UnityEngine.Ray ray = UnityEngine.Camera.main.ScreenPointToRay(tp);
			UnityEngine.Vector3 wp = new UnityEngine.Vector3();
			UnityEngine.Touch touch = UnityEngine.Input.GetTouch(0);
			if (UnityEngine.Physics.Raycast(ray, out hit, float.PositiveInfinity)) {
				if (hit.rigidbody != null && (touch.phase == UnityEngine.TouchPhase.Stationary || touch.phase == UnityEngine.TouchPhase.Moved)) {
					wp = UnityEngine.Camera.main.ScreenToWorldPoint(tp);
					hit.rigidbody.transform.position = wp;
				}
			}
		}
	}
}
