/*
 * Steers the hero's rigidbody from an on-screen joystick. A touch beginning on the joystick
 * background arms joystick mode. The offset from swipe start fp to latest point lp then picks one
 * of six fixed headings and sets the hero moving. Touch positions are sampled after steering, so
 * the heading uses the previous frame's points.
 */
using System.Collections;
[System.Serializable]
public class multiTouchS : UnityEngine.MonoBehaviour {
	 public UnityEngine.GameObject hero;
	 public bool joyTouch;
	 public UnityEngine.GUITexture joyBg;
	 public UnityEngine.GUITexture joy;
	private UnityEngine.Vector2 fp;
	private UnityEngine.Vector2 lp;
	 public multiTouchS () {
	}
	 public virtual void Start () {
		InvokeRepeating("alm", 0f, 0.1f);
	}
	 public virtual void Update () {
		if (UnityEngine.Input.touches.Length > 0) {
			for (int touchIndex = 0; touchIndex < UnityEngine.Input.touchCount; touchIndex++) {
				// joyTouch stays true after the finger leaves the background and clears only when
				// a touch ends on it.
				if (UnityEngine.Input.GetTouch(touchIndex).phase == UnityEngine.TouchPhase.Began && joyBg.HitTest(UnityEngine.Input.GetTouch(touchIndex).position)) {
					joyTouch = true;
				}
				if (UnityEngine.Input.GetTouch(touchIndex).phase == UnityEngine.TouchPhase.Ended) {
					if (joyBg.HitTest(UnityEngine.Input.GetTouch(touchIndex).position)) {
						joyTouch = false;
					}
					// Any ending touch stops the hero, even one outside the joystick.
					hero.GetComponent<UnityEngine.Rigidbody>().velocity = hero.transform.forward * 0f;
					continue;
				}
				if (joyTouch) {
					// Horizontal offset is checked first. With fp (300,200) and lp (250,210), x
					// gives 50 and y gives -10, so the hero faces 315 degrees. Only leftward
					// swipes check for diagonals.
					if (fp.x - lp.x > 10) {
						if (fp.y - lp.y < -5) {
							UnityEngine.Vector3 angles = hero.transform.localEulerAngles;
							angles.y = 315;
							hero.transform.localEulerAngles = angles;
							MoveForward();
						}
						else if (fp.y - lp.y > 5) {
							UnityEngine.Vector3 angles = hero.transform.localEulerAngles;
							angles.y = 225;
							hero.transform.localEulerAngles = angles;
							MoveForward();
						}
						else {
							UnityEngine.Vector3 angles = hero.transform.localEulerAngles;
							angles.y = 270;
							hero.transform.localEulerAngles = angles;
							MoveForward();
						}
					}
					else if (fp.x - lp.x < -10) {
						UnityEngine.Vector3 angles = hero.transform.localEulerAngles;
						angles.y = 90;
						hero.transform.localEulerAngles = angles;
						MoveForward();
					}
					else if (fp.y - lp.y < -10) {
						UnityEngine.Vector3 angles = hero.transform.localEulerAngles;
						angles.y = 0;
						hero.transform.localEulerAngles = angles;
						MoveForward();
					}
					else if (fp.y - lp.y > 10) {
						UnityEngine.Vector3 angles = hero.transform.localEulerAngles;
						angles.y = 180;
						hero.transform.localEulerAngles = angles;
						MoveForward();
					}
				}
			}
		}
		foreach (UnityEngine.Touch touch in UnityEngine.Input.touches) {
			if (touch.phase == UnityEngine.TouchPhase.Began) {
				fp = touch.position;
				lp = touch.position;
			}
			if (touch.phase == UnityEngine.TouchPhase.Moved) {
				lp = touch.position;
				// A coroutine starts on every Moved frame, so several can be pending. Each one
				// sets fp to whatever lp is when it fires.
				StartCoroutine_Auto(ResetSwipeStart());
			}
		}
	}
	 public virtual IEnumerator ResetSwipeStart () {
		yield return new UnityEngine.WaitForSeconds(1f);
		fp = lp;
	}
	 public virtual void MoveForward () {
		// Velocity is set rather than added, so speed stays at 2 units per second along the
		// facing.
		hero.GetComponent<UnityEngine.Rigidbody>().velocity = hero.transform.forward * 2f;
	}
}
