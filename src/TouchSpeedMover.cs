/// <summary>
/// Whenever OnTouch is called, it moves the object in its local X-Y plane by the first touch's drag
/// delta, scaled by speed / 20.
/// </summary>
[System.Serializable]
public class TouchSpeedMover : UnityEngine.MonoBehaviour {
	 public float speed = 0.1f;
	 public TouchSpeedMover () {
		speed = 0.1f;
	}
	 public virtual void Update () {
	}
	public virtual void OnTouch () {
		if (UnityEngine.Input.touchCount > 0) {
			if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Moved) {
				UnityEngine.Vector2 deltaPos = UnityEngine.Input.GetTouch(0).deltaPosition;
				// With speed 0.1, a 100-pixel drag moves 100 × 0.1 / 20 = 0.5 units.
				transform.Translate(deltaPos.x * speed / 20, deltaPos.y * speed / 20, 0f);
			}
		}
	}
}
