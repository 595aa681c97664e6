/// <summary>
/// Destroys its own game object destroyTime seconds after the component starts.
/// </summary>
[System.Serializable]
public class destroyThisTimed : UnityEngine.MonoBehaviour {
	 public float destroyTime;
	 public destroyThisTimed () {
	}
	 public virtual void Start () {
		UnityEngine.Object.Destroy(gameObject, destroyTime);
	}
}
