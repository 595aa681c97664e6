/*
 * Fires catapult balls on a timer set by difficulty. Start reads wars from the controllerS on the
 * object named controller to pick the gap between shots. fire then spawns balls until the hero
 * comes within 12 units. The catapult is removed once the hero passes it, or when a ball or the
 * blades touch it.
 */
using UnityEngine;
[System.Serializable]
public class catapulS : MonoBehaviour
{
    public GameObject ballPos;
    public GameObject hero;
    public GameObject newBall;
    GameObject ctrl;
    int scene;
    float gaps;
    public float dist;
    public int intervel;

    public void Start()
    {
        hero = GameObject.Find("hero");
        ctrl = GameObject.Find("controller");
        scene = ((controllerS) ctrl.GetComponent(typeof(controllerS))).wars;

        // A wars value of 1, 2 or 3 gives a ball every 5, 4 or 3.5 seconds; any other value leaves
        // gaps at 0.
        if (scene == 1)
            gaps = 5;
        if (scene == 2)
            gaps = 4;
        if (scene == 3)
            gaps = 3.5f;
        InvokeRepeating("fire", 0, gaps);
    }


    public void fire()
    {
        dist = Vector3.Distance(transform.position, hero.transform.position);
        // Once the hero is within 12 units the timer is cancelled for good, so the catapult stays
        // silent even if the hero moves away again.
        if (dist <= 12)
            CancelInvoke("fire");
        else
            Instantiate(newBall, ballPos.transform.position, ballPos.transform.rotation);
        // This compares local z; for example, a hero at z 20 removes a catapult whose z is below
        // 19. The check runs only while fire is still being invoked.
        if (transform.localPosition.z < hero.transform.localPosition.z - 1)
            Destroy(gameObject);
    }

    public void OnTriggerEnter(Collider aa)
    {
        if (aa.gameObject.name == "ball(Clone)")
            Destroy(gameObject);
        if (aa.gameObject.name == "blades")
            Destroy(gameObject);
    }
}
