/// <summary>
/// Turns the first touch into joystick input for the ThirdPersonController on the same object.
/// While the finger drags over the knob texture, the knob follows it and its inset position,
/// halved, becomes h and v. When the touch ends, the knob returns to its start and both inputs
/// reset to zero.
/// </summary>
[System.Serializable]
public class touchNdragS : UnityEngine.MonoBehaviour {
	 public UnityEngine.GUITexture joy;
	 public UnityEngine.GUITexture guBg;
	 public UnityEngine.GameObject hero;
	 public UnityEngine.GameObject followR;
	 public UnityEngine.GameObject heroP;
	 public bool IsRightSide;
	private UnityEngine.Vector2 fp;
	private UnityEngine.Vector2 lp;
	 public float pitch;
	 public float yaw;
	 public float xAxis;
	 public float yAxis;
	 public float Speed;
	 public UnityEngine.Vector3 dest;
	 public UnityEngine.GUITexture up;
	 public UnityEngine.Vector2 joyXY;
	 public int TouchStep;
	 public UnityEngine.Animation AnimationComponent;
	 public float DragSensitivity = 1f;
	 public float RotationLimit = 20f;
	 public UnityEngine.Vector3 JoystickDefault;
	 public float curX;
	 public int TouchTimer;
	 public bool IsMoving;
	 public touchNdragS () {
		DragSensitivity = 1f;
		RotationLimit = 20f;
	}
	 public virtual void Start () {
		// The knob's starting inset is stored so that an ended touch can put it back.
		joyXY = new UnityEngine.Vector2(joy.pixelInset.x, joy.pixelInset.y);
		AnimationComponent = GetComponent<UnityEngine.Animation>();
		AnimationComponent.Play("run");
	}
	 public virtual void Update () {
		if (UnityEngine.Input.touchCount > 0) {
			UnityEngine.Vector3 tp = new UnityEngine.Vector3(UnityEngine.Input.GetTouch(0).position.x, UnityEngine.Input.GetTouch(0).position.y, 5);
			UnityEngine.Touch touch = UnityEngine.Input.GetTouch(0);
			xAxis = tp.x;
			yAxis = tp.y;
			if (joy.HitTest(UnityEngine.Input.GetTouch(0).position)) {
				if (touch.phase == UnityEngine.TouchPhase.Moved) {
					UnityEngine.Rect inset = joy.pixelInset;
					// Centres the knob on the finger using half its width on both axes. A 64-wide
					// knob under a touch at (200,150) gets inset (168,118), which gives h 84 and v
					// 59.
					inset.x = tp.x - inset.width / 2;
					inset.y = tp.y - inset.width / 2;
					joy.pixelInset = inset;
					GetComponent<ThirdPersonController>().h = joy.pixelInset.x / 2;
					GetComponent<ThirdPersonController>().v = joy.pixelInset.y / 2;
				}
			}
			// Any ending first touch recentres the knob, even one that ended outside it.
			if (touch.phase == UnityEngine.TouchPhase.Ended) {
				UnityEngine.Rect inset = joy.pixelInset;
				inset.x = joyXY.x;
				inset.y = joyXY.y;
				joy.pixelInset = inset;
				GetComponent<ThirdPersonController>().h = 0;
				GetComponent<ThirdPersonController>().v = 0;
			}
		}
		lp = fp;
	}
	 public virtual void LateUpdate () {
	}
}
