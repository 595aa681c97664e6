using UnityEngine;

// What the three tools (arrowFly, ballFly, carpetFly) share: a touch on the armed tool throws its
// missile from the hero, disarms the tool and starts its cool-down on GUI1, after which guiS re-arms it.
public class toolFly : MonoBehaviour
{
    public bool canThrow = true;
    RaycastHit hit;

    protected void throwOnTouch(GameObject missile, string coolDown)
    {
        if (!canThrow || Input.touchCount == 0 || Input.GetTouch(0).phase != TouchPhase.Began)
            return;

        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.GetTouch(0).position), out hit) && hit.collider.gameObject == gameObject)
        {
            GameObject hero = GameObject.Find("hero");
            if (hero == null)
                return;
            Transform heroT = hero.transform;
            Instantiate(missile, heroT.position + Vector3.up + heroT.forward, heroT.rotation);
            canThrow = false;
            GameObject.Find("GUI1").SendMessage(coolDown);
        }
    }
}
