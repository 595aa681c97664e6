/// <summary>
/// Each frame it casts a ray from the main camera through the mouse and moves a marker to the hit
/// point. While the left button is held, it spawns the selected prefab there at most once every 0.1
/// seconds. Space and the arrow keys cycle the selection and show its index on a GUI text.
/// </summary>
[System.Serializable]
public class Raycast : UnityEngine.MonoBehaviour {
	 public UnityEngine.GameObject moveThis;
	 public UnityEngine.RaycastHit hit;
	 public UnityEngine.GameObject[] createThis;
	 /// <summary>
	 /// This counts down each frame, and a new spawn is allowed only once it reaches zero or below.
	 /// </summary>
	 public float cooldown = 0f;
	 public float changeCooldown = 0f;
	 public int selected = 0;
	 public UnityEngine.GUIText writeThis;
	private  float rndNr = 0f;
	 public Raycast () {
	}
	 public virtual void Start () {
		writeThis.text = selected.ToString();
	}
	 public virtual void Update () {
		if (!(cooldown <= 0)) {
			cooldown = cooldown - UnityEngine.Time.deltaTime;
		}
		if (!(changeCooldown <= 0)) {
			changeCooldown = changeCooldown - UnityEngine.Time.deltaTime;
		}
		UnityEngine.Ray mouseRay = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
		if (UnityEngine.Physics.Raycast(mouseRay, out hit)) {
			moveThis.transform.position = hit.point;
			// Spawning needs a collider under the cursor, so clicking empty space creates nothing.
			if (UnityEngine.Input.GetMouseButton(0) && !(cooldown > 0)) {
				UnityEngine.Object.Instantiate(createThis[selected], moveThis.transform.position, moveThis.transform.rotation);
				cooldown = 0.1f;
			}
		}
		if (UnityEngine.Input.GetKeyDown("space") && !(changeCooldown > 0)) {
			selected = selected + 1;
			// Past the last prefab the index wraps to 0; with 3 prefabs, 2 becomes 0. The
			// down-arrow branch wraps the other way, from 0 to the last index.
			if (selected > createThis.Length - 1) {
				selected = 0;
			}
			writeThis.text = selected.ToString();
			changeCooldown = 0.1f;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.UpArrow) && !(changeCooldown > 0)) {
			selected = selected + 1;
			if (selected > createThis.Length - 1) {
				selected = 0;
			}
			writeThis.text = selected.ToString();
			changeCooldown = 0.1f;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.DownArrow) && !(changeCooldown > 0)) {
			selected = selected - 1;
			if (selected < 0) {
				selected = createThis.Length - 1;
			}
			writeThis.text = selected.ToString();
			changeCooldown = 0.1f;
		}
	}
}
