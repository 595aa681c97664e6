/*
 * Runs an enemy fighter that faces the hero, approaches, attacks at random and reacts to hits.
 * Each frame the enemy is turned toward the hero on the ground plane. Once the hero has come
 * within 8 units, Update rolls a random action while standing: either an attack animation or a
 * walk forward until within 0.8 units. Boolean flags mark the current action; the ...Fun methods
 * end an attack and return to standing, and the middle_ methods arm a weapon collider. Hits from
 * the hero shrink the health bar, and at zero dead plays the fall.
 */
using UnityEngine;
using System.Collections;

public class villianS : MonoBehaviour
{

    Transform myT;
    public bool standing;  //default
    public bool walking;
    public bool lefting;
    public bool heading;
    public bool stomaching;
    public bool crossing;
    public bool punching;
    public bool kicking;
    public bool winning;
    public bool falling;
    public int rdm;
    public float rdmInc;
    public GameObject hero;
    public float dist;
    GameObject interScene;
    int scene;
    public GameObject legColliderPos;
    public GameObject legColl;
    public GameObject ctrl;
    public GameObject blood;
    public float health;
    public GameObject deadPart;
    public GameObject healthIN;
    public GameObject healthOut;
    public GameObject attackSnd1;
    public GameObject attackSnd2;
    public GameObject bloodSnd1;
    public GameObject pain2snd;
    public GameObject kickSnd;
    public GameObject punchSnd;
    public GameObject deadSnd;
    Rigidbody myRigid;
    Animation myAni;
    GameObject guiAll;
    GameObject rayPos;
    Vector3 fwd;
    RaycastHit hit;
    public GameObject voice1;
    public GameObject voice2;
    public GameObject voice3;   
    int rdmR;
    public bool ready;
    GameObject swordParticlesV;
    public GameObject sword;
    public GameObject swordH;
    public GameObject swordL;

    void Main()
    {
        // pain plays at 0.3 speed, slower than normal, and hitHead at 1.5, faster.
        GetComponent<Animation>()["stand"].speed = 1;
        GetComponent<Animation>()["walk"].speed = 1;
        GetComponent<Animation>()["hitLeft"].speed = 1;
        GetComponent<Animation>()["pain"].speed = 0.3f;
        GetComponent<Animation>()["run"].speed = 1;
        GetComponent<Animation>()["hitStomach"].speed = 1;
        GetComponent<Animation>()["hitCross"].speed = 1;
        GetComponent<Animation>()["hitHead"].speed = 1.5f;
    }

    void Start()
    {
        myT = transform;
        standing = true;
        // Attack sparks come from the sword's particle system.
        swordParticlesV = sword;
        hero = GameObject.Find("hero");
        rayPos = GameObject.Find("rayPosVil");
        ctrl = GameObject.Find("controller");
        scene = (ctrl.GetComponent(typeof(controllerS)) as controllerS).wars;
        guiAll = GameObject.Find("GUI1");
        myRigid = GetComponent<Rigidbody>();
        myAni = GetComponent<Animation>();

    }


    void LateUpdate()
    {
        // LookAt alone could tilt the enemy when heights differ, so x and z rotation are zeroed to
        // keep only the turn about y, and the position is pinned to y = 0.
        myT.LookAt(hero.transform.position);

        Vector3 angles = transform.localEulerAngles;
        angles.x = 0;
        transform.localEulerAngles = angles;

        angles = transform.localEulerAngles;
        angles.z = 0;
        transform.localEulerAngles = angles;

        Vector3 pos = transform.position;
        pos.y = 0;
        transform.position = pos;

    }

    void Update()
    {
        // Pressing the Left Arrow key kills the enemy at once.
        if (Input.GetKeyDown(KeyCode.LeftArrow))
            dead();


        dist = Vector3.Distance(hero.transform.position, myT.position);

        // This is a latch: once true it stays true even if the hero moves away.
        if (dist< 8 && ready == false)
            ready = true;


        


        if (standing == true && ready == true)
        {
            // rdmInc grows by 10 per second, so a roll happens about every 0.2 s; after a walk it
            // restarts at -2, which makes that wait 0.4 s.
            rdmInc += 10 * Time.deltaTime;

            if (rdmInc >2)
            {
                // The integer Range excludes its upper bound, so rdm is 1 to 15: rolls of 1 to 6
                // pick an attack and 7 to 15 a walk. The roll is kept between rolls, so a walk
                // roll with the hero within 0.8 units just leaves the enemy standing.
                rdm = Random.Range(1, 16);
                rdmInc = 0;

                // rdmR is 0 to 19, so each roll has a 3 in 20 chance of a voice line.
                rdmR = Random.Range(0, 20);

                if (rdmR == 0)
                    Instantiate(voice1, myT.position, myT.rotation);

                if (rdmR == 1)
                    Instantiate(voice2, myT.position, myT.rotation);

                if (rdmR == 2)
                    Instantiate(voice3, myT.position, myT.rotation);
            }

            

            // Each attack clears standing, which stops further rolls until the matching ...Fun
            // method sets it again.
            if (rdm == 1)
            {
                myAni.Play("hitLeft");  //Left
                standing = false;
                lefting = true;
                StartCoroutine(atkSnd());

            }

            if (rdm == 2)
            {
                myAni.Play("hitStomach");  //Right
                standing = false;
                stomaching = true;
                StartCoroutine(atkSnd());


            }

            if (rdm == 3)
            {
                myAni.Play("hitCross");  //Right
                standing = false;
                crossing = true;
                StartCoroutine(atkSnd());


            }

            if (rdm == 4)
            {
                myAni.Play("hitHead");  //Head
                standing = false;
                heading = true;
                StartCoroutine(atkSnd());


            }

            if (rdm == 5)
            {    // Jump  Kick
                myAni.Play("kick");
                standing = false;
                kicking = true;
                
                Instantiate(kickSnd, myT.position, myT.rotation);

            }

            if (rdm == 6)
            {     // Punch
                myAni.Play("punch");
                standing = false;
                punching = true;
                
                Instantiate(punchSnd, myT.position, myT.rotation);
            }


            if (rdm > 6 && dist>0.8f)
            {
                standing = false;
                walking = true;
                myAni.Play("walk");
            }

        }

        if (walking == true)
        {                   
            
            // Moves 2 units per second along its facing, which LateUpdate keeps aimed at the hero.
            transform.Translate(Vector3.forward * Time.deltaTime*2);

            if (dist < 0.8f)
            {
                walking = false;
                standing = true;
                myAni.Play("stand");
                // rdm is cleared so the old walk roll does not start another walk on the next
                // frame.
                rdmInc = -2;
                rdm = 0;
            }
        }
    }

    IEnumerator atkSnd()
    {
        
        // r1 is 1 or 2, choosing one of two sounds, and each sound is removed after a second.
        int r1 = Random.Range(1, 3);

        if (r1 == 1)
        {
            GameObject sound = (GameObject)Instantiate(attackSnd1, myT.position, myT.rotation);
            Destroy(sound, 1);
        }

        if (r1 == 2)
        {
            GameObject sound = (GameObject)Instantiate(attackSnd2, myT.position, myT.rotation);
            Destroy(sound, 1);
        }

        // The sword particles emit for half a second during the swing.
        swordParticlesV.GetComponent<ParticleSystem>().emissionRate = 300;

        yield return new WaitForSeconds(0.5f);

        swordParticlesV.GetComponent<ParticleSystem>().emissionRate = 0;
    }
     
  void back2stand()
    {
        // Shared end of every attack: it resets the roll timer and roll and disables all three
        // weapon colliders, so a finished swing can no longer hit.
        myAni.Play("stand");

        rdmInc = 0;
        rdm = 0;

        sword.GetComponent<BoxCollider>().enabled = false;
        swordH.GetComponent<BoxCollider>().enabled = false;
        swordL.GetComponent<BoxCollider>().enabled = false;

    }

    void leftingFun()
    {
        lefting = false;
        standing = true;
        back2stand();
    }

    void stomachingFun()
    {
        stomaching = false;
        standing = true;
        back2stand();
    }

    void crossingFun()
    {
        crossing = false;
        standing = true;
        back2stand();
    }

    void headingFun()
    {
        heading = false;
        standing = true;
        back2stand();
    }

    void kickingFun()
    {
        kicking = false;
        standing = true;
        back2stand();
    }

    void punhingFun()
    {
        punching = false;
        standing = true;
        back2stand();
    }

    void middle_leftingFun()
    {
        // Arms the sword collider partway through the attack; back2stand disarms it.
        sword.GetComponent<BoxCollider>().enabled = true;
    }

    void middle_stomachingFun()
    {
        sword.GetComponent<BoxCollider>().enabled = true;
    }

    void middle_crossingFun()
    {
        sword.GetComponent<BoxCollider>().enabled = true;
    }

    void middle_lheadingFun()
    {
        sword.GetComponent<BoxCollider>().enabled = true;
    }

    void middle_kickingFun()
    {
        // The kick uses swordL's collider.
        swordL.GetComponent<BoxCollider>().enabled = true;
    }

    void middle_punhingFun()
    {
        // The punch uses swordH's collider.
        swordH.GetComponent<BoxCollider>().enabled = true;
    }



    void backWhenPain()
    {
    }


    IEnumerator painEnd()
    {
        // After a 0.3 s pause a fallen enemy stays down; otherwise there is an even chance of
        // standing again or a cross counterattack.
        yield return new WaitForSeconds(0.3f);
        if (falling) yield break;

        int r1 = Random.Range(1, 3);

        if (r1 == 1)
            standing = true;
        else
        {
            myAni.Play("hitCross");  //Right
            crossing = true;
            StartCoroutine(atkSnd());
        }
        
    }



    void OnTriggerEnter(Collider aa)
    {
        // Only the hero's leg, hand and sword colliders count as hits.
        if (aa.gameObject.name == "hLegCollider" || aa.gameObject.name == "hHandCollider" || aa.gameObject.name == "swordHero")
        {
            GameObject bld = (GameObject)Instantiate(blood, aa.transform.position, myT.rotation);
            Destroy(bld, 1.5f);
            Instantiate(pain2snd, myT.position, myT.rotation);
            // All action flags are cleared so no attack or walk carries on.
            standing = false;
            walking = false;
            crossing = false;
            punching = false;
            kicking = false;
            lefting = false;
            heading = false;
            stomaching = false;


            myAni.Play("pain");
            // Knocks the enemy back at 4 units per second along the facing of the hitter's root
            // object.
            myRigid.velocity = aa.transform.root.forward * 4;

            if (aa.gameObject.name == "hLegCollider")
                Instantiate(kickSnd, myT.position, myT.rotation);
            if (aa.gameObject.name == "hHandCollider")
                Instantiate(punchSnd, myT.position, myT.rotation);
            if (aa.gameObject.name == "swordHero")
                Instantiate(bloodSnd1, myT.position, myT.rotation);

            Vector3 healthScale = healthIN.transform.localScale;
            // Each hit takes 0.05 off the bar's x scale, so from a scale of 1 it takes about
            // twenty hits; a value at or below zero is set to 0 before dead runs.
            healthScale.x = healthIN.transform.localScale.x - 0.05f;
            healthIN.transform.localScale = healthScale;

            if (healthIN.transform.localScale.x <= 0)
            {
                healthScale = healthIN.transform.localScale;
                healthScale.x = 0;
                healthIN.transform.localScale = healthScale;
                dead();
            }


        }

        if (aa.gameObject.name == "resetVillian")
        {
            // The resetVillian trigger moves the enemy to a fixed point and turns it around.
            transform.position = new Vector3(0, 14.63f, 495);
            transform.Rotate(0, 180, 0);
        }
    }

    public void dead()
    {

        // Removing the capsule collider stops further trigger hits, and falling makes painEnd
        // return early.
        Destroy(GetComponent<CapsuleCollider>());
        myAni.Stop();
        standing = false;
        falling = true;
        myAni.Play("fall");
        myRigid.velocity = new Vector3(0, 0, 0.3f);


    }

    //fall
    IEnumerator fallingEndFun()
    {
        // Kinematic stops physics from moving the body. After the death sound and a 4 s wait, the
        // controller is told through endOfLineFun and the enemy is destroyed.
        myRigid.isKinematic = true;
        Instantiate(deadSnd, myT.position, myT.rotation);
        yield return new WaitForSeconds(4);
        
        ctrl.SendMessage("endOfLineFun");

        Destroy(this.gameObject);
        
    }

    void deActivate3Tools()
    {
    }

    void eWinFun()
    {
        // Stops the current animation and blends into win.
        myAni.Stop();
        myAni.CrossFade("win");
    }

}
