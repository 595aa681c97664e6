/*
 * Drives ad calls on its own object by message. Start asks for a banner through showBan after five
 * seconds. When cacheInter runs as a coroutine, it waits eight seconds and then sends
 * recacheInter.
 */
using UnityEngine;
using System.Collections;

public class add_admob : MonoBehaviour
{

    void Start()
    {
        Invoke("bannerF", 5);
    }

    public void bannerF()
    {
        gameObject.SendMessage("showBan");
    }

    void Update()
    {

    }

    public IEnumerator cacheInter()
    {
        yield return new WaitForSeconds(8);

        gameObject.SendMessage("recacheInter");
    }

    public void androidF()
    {
        if (Input.touches.Length <= 0)
            return;

        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began) { }
        }
    }
}
