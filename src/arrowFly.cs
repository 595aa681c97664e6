using UnityEngine;

// The arrows tool: throws an arrow tagged arrowH; guiS.a re-arms it.
public class arrowFly : toolFly
{
    public GameObject arrow;

    void Update()
    {
        throwOnTouch(arrow, "a");
    }
}
