/*
 * Lifts a catapult ball and then steers it toward the object named catapulTar, with a blast when
 * it lands. Start sets the climb speed and finds the hero, target and GUI by name. Update climbs
 * and turns the ball to face the target, and FixedUpdate pushes it forward. OnTriggerEnter spawns
 * the landing effects and a ground mark, briefly widens the collider, then destroys the ball.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class catapulBallS : MonoBehaviour
{
    public GameObject tar;
    public GameObject hero;
    public GameObject ballOnLand;
    public GameObject ballOnLandSnd;
    public bool height;
    public float heightSpd;
    public float dist;

    public GameObject mark;

    public float radius;

    public int power;
    public GameObject guiAll;
    public bool hasLanded;

    public IEnumerator Start()
    {
        height = true;
        heightSpd = 5;
        radius = 1.5f;
        power = 400;
        hero = GameObject.Find("hero");
        tar = GameObject.Find("catapulTar");
        guiAll = GameObject.Find("GUI1");
        // For the first 0.2 seconds height is true, which holds the climb at 5 units per second;
        // after that the climb decays.
        yield return new WaitForSeconds(0.2f);
        height = false;
    }


    public void Update()
    {
        // Translate works in local space, so "up" follows the ball's current facing.
        transform.Translate(Vector3.up * Time.deltaTime * heightSpd);
        transform.LookAt(tar.transform.position);
        if (height)
            heightSpd = 5;
        else
        {
            if (heightSpd > 0)
                heightSpd -= 25 * Time.deltaTime;
        }
    }

    public void FixedUpdate()
    {
        // The force goes along the facing set by LookAt, so the ball keeps accelerating toward the
        // target.
        GetComponent<Rigidbody>().AddForce(transform.forward * 10);
    }

    public IEnumerator OnTriggerEnter(Collider aa)
    {
        if (aa.gameObject.tag == "lands")
        {
            // hasLanded makes the effects spawn only once, even when several lands colliders are
            // touched.
            if (!hasLanded)
            {
                Instantiate(ballOnLand, transform.position, transform.rotation);
                GameObject b = (GameObject) Instantiate(ballOnLandSnd, transform.position, transform.rotation);
                Destroy(b, 2);
                // The mark sits at height 0.01, just above the ground, with no rotation.
                GameObject m = (GameObject) Instantiate(mark, new Vector3(transform.position.x, 0.01f, transform.position.z), Quaternion.Euler(0, 0, 0));
                Destroy(m, 5);
                // The enlarged radius lets objects within that range get a trigger contact before
                // the ball is destroyed.
                GetComponent<SphereCollider>().radius = 22;
                hasLanded = true;
            }

            // Waiting until the end of the frame keeps the widened collider in place for that
            // frame.
            yield return new WaitForEndOfFrame();
            GetComponent<SphereCollider>().radius = 6;
            Destroy(gameObject);
        }
    }
}
