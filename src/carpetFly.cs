using UnityEngine;

// The carpet tool: throws the cloth; guiS.c re-arms it.
public class carpetFly : toolFly
{
    public GameObject cloth;

    void Update()
    {
        throwOnTouch(cloth, "c");
    }
}
