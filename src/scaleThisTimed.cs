/// <summary>
/// Holds a scale factor and delay, scale-up, hold and scale-down times as inspector-editable
/// fields.
/// </summary>
[System.Serializable]
public class scaleThisTimed : UnityEngine.MonoBehaviour {
	 public float scale;
	 public float delayBeforeBegin;
	 public float scaleUpTime;
	 public float remainScaled;
	 public float scaleDownTime;
	 public scaleThisTimed () {
	}
	 public virtual void Update () {
	}
}
