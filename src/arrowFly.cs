using UnityEngine;

// The arrow tool: a touch on it, while armed, throws an arrow tagged arrowH from the hero, then guiS.a re-arms it.
public class arrowFly : MonoBehaviour
{
    public bool canThrow = true;
    public GameObject arrow;
    RaycastHit hit;

    void Update()
    {
        if (!canThrow || Input.touchCount == 0 || Input.GetTouch(0).phase != TouchPhase.Began)
            return;

        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.GetTouch(0).position), out hit) && hit.collider.gameObject == gameObject)
        {
            Transform heroT = GameObject.Find("hero").transform;
            Instantiate(arrow, heroT.position + Vector3.up + heroT.forward, heroT.rotation);
            canThrow = false;
            GameObject.Find("GUI1").SendMessage("a");
        }
    }
}
