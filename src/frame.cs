/// <summary>
/// Shows a frames-per-second count in this object's GUIText, refreshed four times a second from the
/// frames counted in each window.
/// </summary>
[System.Serializable]
public class frame : UnityEngine.MonoBehaviour
{
    public string txt2no;
    public UnityEngine.GUIText yourGUItext;
    public float deltaTime;
    public float fps;
    public int frameCount;
    public float nextUpdate;
    public float fpss;
    public float updateRate = 4f;

    virtual public void Update() {
        this.deltaTime += UnityEngine.Time.deltaTime;
        // Averages with the previous value; the smoothed fps is computed, but only fpss is shown.
        this.deltaTime /= 2;
        this.fps = 1 / this.deltaTime;
        this.frameCount++;
        if (!(UnityEngine.Time.time <= this.nextUpdate)) {
            this.nextUpdate = UnityEngine.Time.time + 1 / this.updateRate;
            // 15 frames in a 0.25 second window gives 15 × 4 = 60.
            this.fpss = this.frameCount * updateRate;
            this.frameCount = 0;
        }

        this.txt2no = this.fpss.ToString();
        this.GetComponent<UnityEngine.GUIText>().text = txt2no;
    }
}
