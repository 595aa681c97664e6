/// <summary>
/// Fetches a text reply over the web at start, after each level load and about every six seconds,
/// and sets the controller's isOnline flag from it. The ad and controller objects are found by
/// name.
/// </summary>
[System.Serializable]
public class checkNetFerquently : UnityEngine.MonoBehaviour {
	 public string[] items;
	 public UnityEngine.GameObject cb;
	 public float inc = 0f;
	 public UnityEngine.GameObject ctrl;
	 public checkNetFerquently () {
	}
	 public virtual void Start () {
		FindControllers();
	}
	 public virtual void OnLevelWasLoaded () {
		FindControllers();
	}
	 public virtual void FindControllers () {
		cb = UnityEngine.GameObject.Find("ChartboostExample");
		ctrl = UnityEngine.GameObject.Find("controller");
		StartCoroutine_Auto(almost());
	}
	 public virtual System.Collections.IEnumerator almost () {
		items = new string[2];
		UnityEngine.WWW itemsData = new UnityEngine.WWW("http://www.gamehost.example/unityAddsPriority.php");
		yield return new UnityEngine.WaitForSeconds(4f);
		yield return itemsData;
		string itemsDataString = itemsData.text;
		// The reply is split on semicolons. Fewer than five fields marks the game offline. With
		// five or more, only a matching second field sets it online; otherwise the flag keeps its
		// value.
		items = itemsDataString.Split(';');
		if (items.Length < 5) {
			ctrl.GetComponent<controllerS>().isOnline = false;
		}
		else {
			if (items[1] == "Robin Hale") {
				ctrl.GetComponent<controllerS>().isOnline = true;
			}
		}
	}
	 public virtual void Update () {
		inc = inc + 5 * UnityEngine.Time.deltaTime;
		// inc grows by 5 per second, so it passes 30 after about six seconds, when a new check
		// starts.
		if (!(inc <= 30)) {
			StartCoroutine_Auto(almost());
			inc = 0;
		}
	}
}
