using UnityEngine;

// The ball tool: throws the ball (halves ballR and ballL); guiS.b re-arms it.
public class ballFly : toolFly
{
    public GameObject ball;

    void Update()
    {
        throwOnTouch(ball, "b");
    }
}
