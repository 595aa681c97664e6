/// <summary>
/// Spins the object each frame around its own axes at per-axis speeds in degrees per second, 90
/// around X by default, which is a quarter turn each second.
/// </summary>
[System.Serializable]
public class rotateThis : UnityEngine.MonoBehaviour {
	 public float rotationSpeedX;
	 public float rotationSpeedY;
	 public float rotationSpeedZ;
	 public UnityEngine.Vector3 rotationVector;
	 public rotateThis () {
		rotationSpeedX = 90f;
		rotationVector = new UnityEngine.Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ);
	}
	 public virtual void Update () {
		transform.Rotate(new UnityEngine.Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ) * UnityEngine.Time.deltaTime);
	}
}
