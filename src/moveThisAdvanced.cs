/// <summary>
/// Moves an object like a simple projectile. Start randomises each axis's speed and force. Each
/// frame, force is added to speed, the speed is damped and applied in local space, and a growing
/// gravity speed pulls the object down in world space.
/// </summary>
[System.Serializable]
public class moveThisAdvanced : UnityEngine.MonoBehaviour {
	 public float translationSpeedX;
	 public float translationSpeedY;
	 public float translationSpeedZ;
	 public float translationSpeedXRnd;
	 public float translationSpeedYRnd;
	 public float translationSpeedZRnd;
	 public float forceX;
	 public float forceY;
	 public float forceZ;
	 public float forceXRnd;
	 public float forceYRnd;
	 public float forceZRnd;
	 public float gravity = -10f;
	 public float dampening = 1f;
	private  float dampeningTargetAtNextSecond;
	private  float dampeningTime;
	 public float speedTreshold = 1e-3f;
	private  float gravityAdd;
	 public moveThisAdvanced () {
		translationSpeedY = 1f;
		gravity = -10f;
		dampening = 1f;
		speedTreshold = 1e-3f;
	}
	 public virtual void Start () {
		// Each Rnd value spreads its base evenly around itself; forceX 4 with forceXRnd 2 becomes
		// a random value from 3 to 5.
		forceX = forceX + UnityEngine.Random.value * forceXRnd - forceXRnd / 2;
		forceY = forceY + UnityEngine.Random.value * forceYRnd - forceYRnd / 2;
		forceZ = forceZ + UnityEngine.Random.value * forceZRnd - forceZRnd / 2;
		translationSpeedX = translationSpeedX + translationSpeedXRnd * UnityEngine.Random.value - translationSpeedXRnd / 2;
		translationSpeedY = translationSpeedY + translationSpeedYRnd * UnityEngine.Random.value - translationSpeedYRnd / 2;
		translationSpeedZ = translationSpeedZ + translationSpeedZRnd * UnityEngine.Random.value - translationSpeedZRnd / 2;
	}
	 public virtual void Update () {
		// Speeds below speedTreshold snap to zero so near-still axes stop completely.
		if (UnityEngine.Mathf.Abs(translationSpeedX) < speedTreshold) {
			translationSpeedX = 0;
		}
		if (UnityEngine.Mathf.Abs(translationSpeedY) < speedTreshold) {
			translationSpeedY = 0;
		}
		if (UnityEngine.Mathf.Abs(translationSpeedZ) < speedTreshold) {
			translationSpeedZ = 0;
		}
		translationSpeedX = translationSpeedX + UnityEngine.Time.deltaTime * forceX;
		translationSpeedY = translationSpeedY + UnityEngine.Time.deltaTime * forceY;
		translationSpeedZ = translationSpeedZ + UnityEngine.Time.deltaTime * forceZ;
		dampeningTime = dampeningTime + UnityEngine.Time.deltaTime;
		// dampeningTime only grows, so the Lerp factor reaches 1 after one second. From then on
		// each frame multiplies speed by dampening outright, so 0.9 turns 10 into 9 in one frame.
		// Before that, dampening acts more weakly.
		dampeningTargetAtNextSecond = translationSpeedX * dampening;
		translationSpeedX = UnityEngine.Mathf.Lerp(translationSpeedX, dampeningTargetAtNextSecond, dampeningTime);
		dampeningTargetAtNextSecond = translationSpeedY * dampening;
		translationSpeedY = UnityEngine.Mathf.Lerp(translationSpeedY, dampeningTargetAtNextSecond, dampeningTime);
		dampeningTargetAtNextSecond = translationSpeedZ * dampening;
		translationSpeedZ = UnityEngine.Mathf.Lerp(translationSpeedZ, dampeningTargetAtNextSecond, dampeningTime);
		transform.Translate(new UnityEngine.Vector3(translationSpeedX, translationSpeedY, translationSpeedZ) * UnityEngine.Time.deltaTime);
		// gravityAdd accumulates over time and is applied in world space, so the fall speeds up
		// whatever the rotation; with gravity -10 it falls at about 10 units per second after one
		// second.
		gravityAdd = gravityAdd + gravity * UnityEngine.Time.deltaTime;
		transform.Translate(new UnityEngine.Vector3(0f, gravityAdd, 0f) * UnityEngine.Time.deltaTime, UnityEngine.Space.World);
	}
}
