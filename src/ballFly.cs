using UnityEngine;

// The ball tool: a touch on it, while armed, throws the ball (halves ballR and ballL) from the hero, then guiS.b re-arms it.
public class ballFly : MonoBehaviour
{
    public bool canThrow = true;
    public GameObject ball;
    RaycastHit hit;

    void Update()
    {
        if (!canThrow || Input.touchCount == 0 || Input.GetTouch(0).phase != TouchPhase.Began)
            return;

        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.GetTouch(0).position), out hit) && hit.collider.gameObject == gameObject)
        {
            Transform heroT = GameObject.Find("hero").transform;
            Instantiate(ball, heroT.position + Vector3.up + heroT.forward, heroT.rotation);
            canThrow = false;
            GameObject.Find("GUI1").SendMessage("b");
        }
    }
}
