/// <summary>
/// Draws a repeat button in OnGUI and records whether it is held while a touch is on screen. Update
/// then moves the player along its local X axis at 2 units per second.
/// </summary>
[System.Serializable]
public class moveByJoyS : UnityEngine.MonoBehaviour {
	 public bool IsPressed;
	 public UnityEngine.GUIStyle SkinPlay;
	 public UnityEngine.GameObject player;
	 public moveByJoyS () {
	}
	 public virtual void Start () {
		IsPressed = false;
	}
	 public virtual void Update () {
		if (IsPressed) {
			player.transform.Translate(2 * UnityEngine.Time.deltaTime, 0f, 0f);
		}
	}
	 public virtual void OnGUI () {
		// IsPressed is rewritten on every OnGUI call, so it drops to false as soon as the button
		// is released.
		if (UnityEngine.GUI.RepeatButton(new UnityEngine.Rect(50, 100, 128, 64), " ", SkinPlay) && UnityEngine.Input.touchCount > 0) {
			IsPressed = true;
		}
		else {
			IsPressed = false;
		}
	}
}
