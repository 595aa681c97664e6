/// <summary>
/// An empty behaviour with no fields or logic.
/// </summary>
[System.Serializable]
public class movNrot : UnityEngine.MonoBehaviour {
	 public movNrot () {
	}
}
