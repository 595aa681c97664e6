/// <summary>
/// Moves the object in local space at a constant per-second speed, scaled by frame time so motion
/// is frame-rate independent.
/// </summary>
[System.Serializable]
public class moveThis : UnityEngine.MonoBehaviour {
	 public float translationSpeedX;
	 public float translationSpeedY = 1f;
	 public float translationSpeedZ;
	 public virtual void Update () {
		transform.Translate(new UnityEngine.Vector3(translationSpeedX, translationSpeedY, translationSpeedZ) * UnityEngine.Time.deltaTime);
	}
}
