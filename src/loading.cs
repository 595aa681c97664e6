/*
 * Animates a loading bar by widening a GUITexture inset from 0 to half the screen width and then
 * starting again, unless oldUser disables the object at start.
 */
using UnityEngine;

[System.Serializable]
public class loading : MonoBehaviour
{
    public GUITexture loadingF;
    public float w;
    public int spd;
    public float wid;
    public GUIText ix;
    public bool oldUser;
    public GameObject currentUser;

    public virtual void Start()
    {
        w = 0;
        // Integer division is used here. On an 800-pixel screen wid is 400, so with spd 200 each
        // sweep takes 2 seconds.
        wid = Screen.width / 2;
        if (oldUser)
        {
            gameObject.SetActive(false);
        }
    }

    public virtual void Update()
    {
        ix.GetComponent<GUIText>().fontSize = Screen.width / 16;
        w = w + spd * Time.deltaTime;
        if (!(w < wid))
        {
            w = 0;
        }
        Rect inset = loadingF.pixelInset;
        inset.width = w;
        loadingF.pixelInset = inset;
    }

    public virtual void Main()
    {
    }
}
