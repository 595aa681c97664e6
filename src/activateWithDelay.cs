/// <summary>
/// Adds up elapsed time and, once it passes delay seconds, activates the target and all its
/// children on every following frame.
/// </summary>
[System.Serializable]
public class activateWithDelay : UnityEngine.MonoBehaviour {
	 public UnityEngine.GameObject activateThis;
	 public float delay = 2f;
	private  float delayTime;
	 public activateWithDelay () {
		delay = 2f;
	}
	 public virtual void Update () {
		delayTime = delayTime + UnityEngine.Time.deltaTime;
		if (!(delayTime <= delay)) {
			activateThis.SetActiveRecursively(true);
		}
	}
}
