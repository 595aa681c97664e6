/// <summary>
/// Walks the object forward one unit per second and turns it 90 degrees left or right when a
/// horizontal swipe of more than 80 pixels ends.
/// </summary>
[System.Serializable]
public class ASDWswipeControlS : UnityEngine.MonoBehaviour {
	private UnityEngine.Vector2 fp;
	private UnityEngine.Vector2 lp;
	 public ASDWswipeControlS () {
	}
	 public virtual void Update () {
		foreach (UnityEngine.Touch touch in UnityEngine.Input.touches) {
			if (touch.phase == UnityEngine.TouchPhase.Began) {
				fp = touch.position;
				lp = touch.position;
			}
			if (touch.phase == UnityEngine.TouchPhase.Moved) {
				lp = touch.position;
			}
			if (touch.phase == UnityEngine.TouchPhase.Ended) {
				// A positive fp minus lp means the finger moved left; going from x 300 to 200
				// gives 100, which is over 80 and turns by -90 around Y.
				if (fp.x - lp.x > 80) {
					transform.Rotate(0f, -90f, 0f);
				}
				else {
					if (fp.x - lp.x < -80) {
						transform.Rotate(0f, 90f, 0f);
					}
				}
			}
		}
		transform.Translate(0f, 0f, 1 * UnityEngine.Time.deltaTime);
	}
}
