/*
 * Drives the chariot forward while runChariot is set, spinning the wheels and blades and steering
 * sideways from the arrow keys or horizontal touch swipes. Start finds the hero and schedules
 * safeSide. Each trigger contact with a catapult ball counts a hit. After more than seven hits,
 * the hero is sent makeChariotOff, a blast is spawned and the chariot is destroyed.
 */
using UnityEngine;
[System.Serializable]
public class chariot : MonoBehaviour
{
    public GameObject blades;

    public int speed;

    public int bladeRotSpd;

    public float moveXSpd;

    public bool runChariot;

    public GameObject holdL;

    public GameObject holdR;

    public GameObject hero;

    public GameObject wheelsL;

    public GameObject wheelsR;

    Transform myT;

    public int noofBallsHit;

    public GameObject catapulBallBlast;

    Vector2 fp;
    Vector2 lp;

    public bool movingRight;
    public bool movingLeft;
    public bool movingUp;
    public bool movingDown;

    public Quaternion defRot;

    /// <summary>
    /// The constructor sets speed to 5 before serialized values load, so a value set in the
    /// Inspector replaces it.
    /// </summary>
    public chariot()
    {
        speed = 5;
    }


    public void Start()
    {
        myT = transform;
        hero = GameObject.Find("hero");
        // safeSide first runs after 5 seconds and then every 9 seconds.
        InvokeRepeating("safeSide", 5, 9);
    }

    /// <summary>
    /// Sets both holders' x scale to 0.35 and leaves y and z as they were; repeating the call
    /// re-applies that width.
    /// </summary>
    public void safeSide()
    {
        Vector3 a = holdL.transform.localScale;
        a.x = 0.35f;
        holdL.transform.localScale = a;
        Vector3 b = holdR.transform.localScale;
        b.x = 0.35f;
        holdR.transform.localScale = b;
    }

    public void Update()
    {
        // Touch steering runs before the keyboard checks, so both inputs can add to the same
        // frame's movement.
        androidFun();
        if (runChariot)
        {
            // Forward motion is along the chariot's local z, at speed units per second.
            myT.Translate(0, 0, speed * Time.deltaTime);
            wheelsL.transform.Rotate(Vector3.right * Time.deltaTime * bladeRotSpd);
            // The right wheel turns with the opposite sign to the left one.
            wheelsR.transform.Rotate(Vector3.right * Time.deltaTime * -bladeRotSpd);
            blades.transform.Rotate(Vector3.up * Time.deltaTime * bladeRotSpd);
            if (Input.GetKey(KeyCode.RightArrow))
                myT.Translate(Vector3.right * Time.deltaTime * moveXSpd);
            if (Input.GetKey(KeyCode.LeftArrow))
                myT.Translate(Vector3.right * Time.deltaTime * -moveXSpd);
        }
    }

    public void OnTriggerEnter(Collider aa)
    {
        if (aa.gameObject.name == "catapulBall(Clone)")
        {
            // Hits count only while the chariot is running, but the check below runs on every ball
            // contact; the eighth counted hit brings noofBallsHit to 8 and triggers the wreck.
            if (runChariot)
                noofBallsHit++;

            if (noofBallsHit > 7)
            {
                hero.SendMessage("makeChariotOff");
                Instantiate(catapulBallBlast, myT.position, myT.rotation);
                Destroy(gameObject);
            }
        }
    }

    public void androidFun()
    {
        // fp holds where the touch began and lp its latest point; the gap between them decides the
        // direction.
        foreach (Touch t in Input.touches)
        {
            if (t.phase == TouchPhase.Began)
            {
                fp = t.position;
                lp = t.position;
            }

            if (t.phase == TouchPhase.Moved)
            {
                lp = t.position;
            }

            if (runChariot)
            {
                // A drag of more than 10 pixels to the left moves the chariot left, and more than
                // 10 to the right moves it right; within 10 nothing happens. For example, a start
                // x of 300 and a current x of 280 gives 20, so the chariot moves left.
                if (fp.x - lp.x > 10)
                    myT.Translate(Vector3.right * Time.deltaTime * -moveXSpd);
                else 
                if (fp.x - lp.x < -10)
                    myT.Translate(Vector3.right * Time.deltaTime * moveXSpd);
            }

            if (t.phase == TouchPhase.Ended)
            {
            }
        }
    }

    /// <summary>
    /// Sets the walk clip of the attached Animation to normal speed.
    /// </summary>
    public void Main()
    {
        GetComponent<Animation>()["walk"].speed = 1;
    }
}
