using UnityEngine;

// The carpet tool: a touch on it, while armed, throws the cloth from the hero, then guiS.c re-arms it.
public class carpetFly : MonoBehaviour
{
    public bool canThrow = true;
    public GameObject cloth;
    RaycastHit hit;

    void Update()
    {
        if (!canThrow || Input.touchCount == 0 || Input.GetTouch(0).phase != TouchPhase.Began)
            return;

        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.GetTouch(0).position), out hit) && hit.collider.gameObject == gameObject)
        {
            Transform heroT = GameObject.Find("hero").transform;
            Instantiate(cloth, heroT.position + Vector3.up + heroT.forward, heroT.rotation);
            canThrow = false;
            GameObject.Find("GUI1").SendMessage("c");
        }
    }
}
