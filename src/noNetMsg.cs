/*
 * Polls a web endpoint on a timer and shows a message while the reply looks wrong. A counter in
 * Update starts the almost coroutine, a bad reply shows the message and pauses time, and a tap on
 * the message hides it, unpauses time and restarts the counter.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class noNetMsg : MonoBehaviour
{
    public object ww;
    public string[] items;
    public int a;
    public string url;
    public GUITexture noNetMes;
    private string sceneName;
    public bool incTri;
    public float inc;

    public virtual void Start()
    {
        Rect inset = noNetMes.pixelInset;
        // Setting x to 9999 pushes the texture off screen, and setting x to 0 shows it.
        inset.x = 9999;
        noNetMes.pixelInset = inset;
        sceneName = Application.loadedLevelName;
        // In the dashboard scene incTri keeps its inspector value, so polling starts only if it
        // was set there.
        if (sceneName != "dashboard")
        {
            incTri = true;
        }
    }

    public virtual IEnumerator almost()
    {
        WWW item = new WWW("http://www.gameserver.example/geet.php");
        // This wait uses scaled time, and the request keeps loading meanwhile.
        yield return new WaitForSeconds(4);
        yield return item;
        string itemsDataString = item.text;
        items = itemsDataString.Split(';');
        // A reply with fewer than five ';'-separated fields counts as failure; for example, a;b;c
        // gives three.
        if (items.Length < 5)
        {
            Rect inset = noNetMes.pixelInset;
            inset.x = 0;
            noNetMes.pixelInset = inset;
            // Polling stays off here because incTri is not set, until a tap on the message below
            // resumes time and restarts the counter.
            Time.timeScale = 0;
        }
        else
        {
            Rect inset = noNetMes.pixelInset;
            inset.x = 9999;
            noNetMes.pixelInset = inset;
            incTri = true;
        }
    }

    public virtual void Update()
    {
        if (incTri)
        {
            inc += 5 * Time.deltaTime;
            // At 5 per second, passing 25 takes just over five seconds.
            if (!(inc <= 25))
            {
                StartCoroutine_Auto(almost());
                incTri = false;
                inc = 0;
            }
        }
        if (Input.touches.Length <= 0)
        {
            return;
        }
        for (int d = 0; d < Input.touchCount; ++d)
        {
            if (Input.GetTouch(d).phase == TouchPhase.Began)
            {
                if (noNetMes.HitTest(Input.GetTouch(d).position))
                {
                    Time.timeScale = 1;
                    Rect inset = noNetMes.pixelInset;
                    inset.x = 9999;
                    noNetMes.pixelInset = inset;
                    incTri = true;
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
