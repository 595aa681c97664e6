/*
 * Controls the player character in a lane brawler. It has three modes: auto-running and fighting
 * on foot, riding a chariot, and a free-moving "villian" mode driven by torque or an on-screen
 * joystick. Keyboard arrows in Update and touch swipes in androidFun both read and write the same
 * boolean state flags, and standing is the flag that decides whether a new attack is accepted.
 * Damage enters through OnTriggerEnter, which records the hitting collider in hurtBy and starts
 * painingFun. painingFun asks the guiS component on "GUI1" to lower health, then reads the result
 * back to choose between pain and a fall. The *Fun, painEnd and rayFreqnt methods are the only
 * places that return the hero from an attack, pain or stop to standing or running.
 */
using System.Collections;
using System;
using UnityEngine;

[System.Serializable]
public class heroS : MonoBehaviour
{
                public int tst;
                /// <summary>
                /// Cached transform. Every movement, rotation and spawn position in this class goes
                /// through it rather than through the transform property.
                /// </summary>
                private Transform myT;
                private Rigidbody myRigid;
                private Animation myAni;
                /// <summary>
                /// Origin of every forward raycast in this class: the enemy check while running,
                /// the blocking check in villian mode, and the once-a-second recheck in rayFreqnt.
                /// </summary>
                private GameObject rayPos;
                private Vector3 fwd;
                /// <summary>
                /// One hit record shared by Update and rayFreqnt. Each raycast overwrites it, so it
                /// only holds the latest cast.
                /// </summary>
                private RaycastHit hit;
                        /// <summary>
                        /// Collider that last caused damage. painingFun spawns blood at its
                        /// position, and in villian mode pushes the hero along its root object's
                        /// forward axis, so it must be set before painingFun starts.
                        /// </summary>
                        private Collider hurtBy;
                        /// <summary>
                        /// Object found by the name "swordHero". parti enables its BoxCollider and
                        /// particle emission for one second per attack; Start disables the collider
                        /// so the sword only hurts during an attack.
                        /// </summary>
                        private GameObject swordParticles;
                        /// <summary>
                        /// Chariot currently ridden, stored by the chariot trigger in
                        /// OnTriggerEnter and destroyed by makeChariotOff.
                        /// </summary>
                        private GameObject chariotCurrent;
                
                        public GameObject newArmor;
                        
                        /// <summary>
                        /// Mode switch. While false, the hero auto-runs along +Z and attacks with
                        /// arrows or swipes. While true, it walks freely, turns by torque and uses
                        /// the joystick textures. OnTriggerEnter ("villianPlace") and thirdPerson
                        /// are the only places that set it to true.
                        /// </summary>
                        public bool villian;
                
                        public GameObject controller;
                
                        /// <summary>
                        /// While true, LateUpdate pins the hero to the chariot seat every frame,
                        /// and the arrow keys only make diagonal sword swings.
                        /// </summary>
                        public bool onCharoit;
                        /// <summary>
                        /// Action flags. Attacks are accepted only when standing is true; each
                        /// attack clears standing and sets one of these flags. painingFun and
                        /// rayFreqnt clear them all at once, and the *Fun methods clear one and set
                        /// standing again.
                        /// </summary>
                        public bool standing;
                        public bool walking;
                        public bool running;
                        public bool lefting;
                        public bool heading;
                        public bool stomaching;
                        public bool crossing;
                        public bool punching;
                        public bool kicking;
                        public bool winning;
                        public bool falling;
                        public bool paining;
                        public GameObject arm1;
                        public GameObject arm2;
                        public GameObject arm3;
                        
                        public float spd;
                        private GameObject cam;
                        /// <summary>
                        /// Guard so that rayFreqnt is scheduled once per stop in front of an enemy.
                        /// It is cleared when the repeating invoke starts and set again when
                        /// rayFreqnt cancels itself.
                        /// </summary>
                        public bool knowE;
                        private Quaternion defRot;
                        
                        /// <summary>
                        /// Position where the current touch began. The swipe is measured as fp
                        /// minus lp, so a positive x means the finger moved left.
                        /// </summary>
                        private Vector2 fp;
                        /// <summary>
                        /// Latest position of the current touch. It is updated on Moved and reset
                        /// to the start position on Began.
                        /// </summary>
                        private Vector2 lp;
                        /// <summary>
                        /// On-screen joystick used in villian mode. Its pixelInset follows the
                        /// finger, and joyXY is the rest position it snaps back to.
                        /// </summary>
                        public GUITexture joy;
                        /// <summary>
                        /// Touch button that starts a random attack in villian mode.
                        /// </summary>
                        public GUITexture hitTxr;
                        public Vector2 joyXY;
                        /// <summary>
                        /// In villian mode FixedUpdate moves the hero only while this is true.
                        /// Update clears it when a "monster" or "villian" tagged object is within
                        /// the short forward ray, and sets it again when the ray hits nothing.
                        /// </summary>
                        public bool canWalk;
                        /// <summary>
                        /// Copy of guiS.health. It is refreshed only inside painingFun, after the
                        /// GUI has been asked to subtract.
                        /// </summary>
                        public int health;
                        /// <summary>
                        /// Found and hidden in Start only when scene is above 1; it is shown again
                        /// when the hero enters villian mode through the "villianPlace" trigger.
                        /// </summary>
                        private GameObject restricted;
                        
                        public GameObject blood;
                        public GameObject rechargeSnd;
                        public GameObject rechargers;
                        public GameObject attackSnd1;
                        public GameObject attackSnd2;
                        public GameObject bloodSnd1;
                        public GameObject bloodSnd2;
                        public GameObject swordSnd1;
                        public GameObject swordSnd2;
                        public GameObject pain1snd;
                        public GameObject pain2snd;
                        public GameObject kickSnd;
                        public GameObject punchSnd;
                        public GameObject deadSnd;
                        public GameObject monsterEnterSnd;
                        public GameObject hero2chariot;
                        public GameObject out4mChariot;
                        public GameObject stand2hit;
                        private GameObject chariotCharPos;
                        private GameObject curentMons;
                        private bool isVillian;
                        private GameObject interScene;
                        /// <summary>
                        /// Copied once from controllerS.wars in Start. It selects what the
                        /// "unlocked" trigger enables and whether the "endLine" trigger waits.
                        /// </summary>
                        public int scene;
                        private GameObject guiAll;
                        
                        /// <summary>
                        /// True while a touch that began on the joystick is active. Dragging moves
                        /// the joystick only while this and canWalk are both true.
                        /// </summary>
                        public bool touched;
                        public float v;
                        public float h;
                        
        public GameObject dummy;
 
        public float walkSpeed = 2.0f;
     
        bool isMoving = false;
     
        public int speedSmoothing = 4;
 
        float verticalSpeed = 0.0f;
        float moveSpeed = 0.0f;
        
        Vector3 inAirVelocity = Vector3.zero;
 
        bool movingBack;
 
        public float speed = 6.0f;
        public float runSpeed = 9.0f;
 
        public int rotateSpeed = 90 ;
        public float gravity = 20.0f;
        
        private Vector3 moveDirection = Vector3.zero;
        private bool grounded = true;
 
   public virtual IEnumerator Start ()
            {
                        // Everything below runs once the first frame has ended, not at the instant
                        // the component starts.
                        yield return new WaitForEndOfFrame();
                        swordParticles = GameObject.Find("swordHero");
                        // The sword hitbox starts off, so the sword only registers hits during the
                        // one-second window that parti opens.
                        swordParticles.GetComponent<BoxCollider>().enabled = false;
                        spd=2;
                        myT = transform;
                        myRigid = GetComponent<Rigidbody>();
                        myAni = GetComponent<Animation>();
                        controller=GameObject.Find("controller");
                        // The scene number is read once here, so later changes to controllerS.wars
                        // are not seen by this component.
                        scene=((controllerS) controller.GetComponent(typeof(controllerS))).wars;
                        guiAll=GameObject.Find("GUI1");
                        rayPos=GameObject.Find("rayPos");
                        knowE=true;
                        // restricted is looked up and hidden only for scenes above 1; the
                        // "villianPlace" branch of OnTriggerEnter later calls SetActive(true) on
                        // it.
                        if(scene>1)
                        {
                                    restricted=GameObject.Find("restricted");
                                    restricted.SetActive(false);
                        }
                        // The hero begins in auto-run: walking is true and the run clip plays, and
                        // FixedUpdate turns this into forward motion from the next physics step
                        // on.
                        walking=true;
                        myAni.Play("run");
                        canWalk=true;
                        cam=GameObject.Find("Main Camera");
              }
    
	public virtual void FixedUpdate ()
	{
                        // Forward motion is applied only in the physics step while walking. Inside
                        // FixedUpdate, Time.deltaTime returns the fixed step, so at a 0.02 s step
                        // the hero advances 0.04 units and a villian 0.06 units per step.
                        if(walking==true)
                        {
                                    // In villian mode forward motion also needs canWalk, so an
                                    // object blocking the short ray in Update stops the hero even
                                    // while the run animation plays.
                                    if(villian==true&&canWalk==true)
                                                myRigid.MovePosition(myT.position+myT.forward*3*Time.deltaTime);
                                    if(!villian)
                                                myRigid.MovePosition(myT.position+myT.forward*2*Time.deltaTime);
                        }
    }
   
    public virtual void Update ()
            {
                        // Touch input is handled before the keyboard, so a swipe and a key press
                        // in the same frame both act on the flags, with the keyboard checks seeing
                        // the flags the touch handler has already changed.
                        androidFun();
                        if(!villian&&!onCharoit){
                                    // Attacks on foot are only possible while standing. That
                                    // happens only after the enemy ray has stopped the run or
                                    // after an action's end method has restored standing.
                                    if(standing==true)
                                    {
                                                // Random.Range(1,3) with ints returns 1 or 2,
                                                // because the upper bound is excluded. So each
                                                // attack is a 50/50 choice between the cross swing
                                                // and the left swing. Both choices turn the hero to
                                                // face +90 degrees and open the sword window through
                                                // parti.
                                                if(Input.GetKeyDown(KeyCode.RightArrow))
                                                {
                                                            Vector3 angles=myT.localEulerAngles;
                                                            angles.y=90;
                                                            myT.localEulerAngles=angles;
                                                            atkSnd();
                                                            if(UnityEngine.Random.Range(1,3)==1)
                                                            {
                                                                        myAni.Play("hitCross");
                                                                        crossing=true;
                                                                        standing=false;
                                                                                StartCoroutine_Auto(parti());
                                                            }
                                                            else
                                                            {
                                                                        myAni.Play("hitLeft");
                                                                        lefting=true;
                                                                        standing=false;
                                                                                StartCoroutine_Auto(parti());
                                                            }
                                                }
                                                // The mirror of the right-arrow attack: the hero
                                                // faces -90 degrees before the same 50/50 swing.
                                                if(Input.GetKeyDown(KeyCode.LeftArrow))
                                                {
                                                            Vector3 angles=myT.localEulerAngles;
                                                            angles.y=-90;
                                                            myT.localEulerAngles=angles;
                                                            atkSnd();
                                                            if(UnityEngine.Random.Range(1,3)==1)
                                                            {
                                                                        myAni.Play("hitCross");
                                                                        crossing=true;
                                                                        standing=false;
                                                                                StartCoroutine_Auto(parti());
                                                            }
                                                            else
                                                            {
                                                                        myAni.Play("hitLeft");
                                                                        lefting=true;
                                                                        standing=false;
                                                                                StartCoroutine_Auto(parti());   
                                                            }
                                                }
                                                // Up arrow swings straight ahead, with the yaw reset
                                                // to 0.
                                                if(Input.GetKeyDown(KeyCode.UpArrow))
                                                {
                                                            Vector3 angles=myT.localEulerAngles;
                                                            angles.y=0;
                                                            myT.localEulerAngles=angles;
                                                            atkSnd();
                                                            if(UnityEngine.Random.Range(1,3)==1)
                                                            {
                                                                        myAni.Play("hitCross");
                                                                        crossing=true;
                                                                        standing=false;
                                                                                StartCoroutine_Auto(parti());
                                                            }
                                                            else
                                                            {
                                                                        myAni.Play("hitLeft");
                                                                        lefting=true;
                                                                        standing=false;
                                                                                StartCoroutine_Auto(parti());   
                                                            }
                                                }
                                                // Down arrow keeps the current facing and picks a
                                                // kick or a punch 50/50. Both lunge through
                                                // forward2kick and spawn their sound prefab, which
                                                // is not destroyed here.
                                                if(Input.GetKeyDown(KeyCode.DownArrow))
                                                            if(UnityEngine.Random.Range(1,3)==1)
                                                            {
                                                                        myAni.Play("kick");
                                                                        standing=false;
                                                                        kicking=true;
                                                                                StartCoroutine_Auto(forward2kick());
                                                                                Instantiate(kickSnd,myT.position,myT.rotation);
                                                            }
                                                            else
                                                            {
                                                                        myAni.Play("punch");
                                                                        standing=false;
                                                                        punching=true;
                                                                                StartCoroutine_Auto(forward2kick());
                                                                                Instantiate(punchSnd,myT.position,myT.rotation);
                                                            }
                                    }
                                    if(walking==true)
                                    {
                            // While running, a 0.7-unit ray is cast along world +Z (not the hero's
                            // own forward) against layer mask 524544. Only a hit whose name is
                            // "enemyA(Clone)", the name Unity gives an instantiated copy of the
                            // enemyA prefab, stops the run.
                            if (Physics.Raycast(rayPos.transform.position, Vector3.forward, out hit, 0.7f, 524544))
                            {
                                if (hit.collider.gameObject.name == "enemyA(Clone)")
                                {
                                    walking=false;
                                    standing=true;
                                    myAni.Play("stand");
                                    if(knowE==true)
                                    {
                                                // InvokeRepeating with a delay of 0 and a period of
                                                // 1 runs rayFreqnt at once and then every second
                                                // until rayFreqnt cancels itself. knowE keeps
                                                // repeated hits on later frames from stacking more
                                                // invokes.
                                                InvokeRepeating("rayFreqnt",0,1);
                                                knowE=false;
                                    }
                                    Debug.DrawRay(rayPos.transform.position, Vector3.forward*0.7f, Color.green);
                                }
                            }
                            else
                            {
                                Debug.DrawRay(rayPos.transform.position, Vector3.forward*0.7f, Color.red);
                                // When nothing is ahead, the yaw is forced back to 0 every frame.
                                // A sideways facing left over from an attack is undone as soon as
                                // the hero runs again, so the run stays along +Z.
                                Vector3 angles=myT.localEulerAngles;
                                angles.y=0;
                                myT.localEulerAngles=angles;
                            }
                            // Holding an arrow while running strafes one unit per second along the
                            // hero's right axis. The same keys are read as attacks only while
                            // standing, so each press does one thing or the other.
                            if (Input.GetKey(KeyCode.LeftArrow))
                            {
                                            myRigid.MovePosition(myT.position+myT.right*-1*Time.deltaTime);
                            }
                            if (Input.GetKey(KeyCode.RightArrow))
                            {
                    myRigid.MovePosition(myT.position+myT.right*1*Time.deltaTime);
                            }
                                    }
            }
                        // On the chariot, only the diagonal cross swing at plus or minus 45
                        // degrees exists. Unlike the on-foot block, there is no standing check, so
                        // each press starts a new swing and sound immediately.
                        if(onCharoit==true)
            {
                       if(Input.GetKeyDown(KeyCode.RightArrow))
                       {
                                Vector3 angles=myT.localEulerAngles;
                                angles.y=45;
                                myT.localEulerAngles=angles;
                                myAni.Play("hitCross");
                                standing=false;
                                crossing=true;
                                        StartCoroutine_Auto(parti());
                                        atkSnd();
                       }
                       if(Input.GetKeyDown(KeyCode.LeftArrow))
                       {
                                Vector3 angles=myT.localEulerAngles;
                                angles.y=-45;
                                myT.localEulerAngles=angles;
                                myAni.Play("hitCross");
                                standing=false;
                                crossing=true;
                                        StartCoroutine_Auto(parti());
                                        atkSnd();
                       }
            }
            if(villian == true)
            {
                // Villian blocking check: a 0.5-unit ray along rayPos's own forward axis against
                // layer mask 17152. A hit sets canWalk to false only for "monster" or "villian"
                // tags; a hit on anything else leaves canWalk as it was.
                if (Physics.Raycast(rayPos.transform.position, rayPos.transform.forward, out hit, 0.5f, 17152))
                {
                    Debug.DrawRay(rayPos.transform.position, rayPos.transform.forward * 0.8f, Color.blue);
                    if(hit.collider.gameObject.tag ==  "monster" || hit.collider.gameObject.tag == "villian")
                    {
                                    canWalk = false;
                                    Debug.DrawRay(rayPos.transform.position, rayPos.transform.forward * 0.5f, Color.red);
                    }    
                }
                else
                {
                                // Any miss frees movement again. This is also how canWalk recovers
                                // after the Up key is released, because that release sets it to
                                // false.
                                canWalk = true;
                                Debug.DrawRay(rayPos.transform.position, rayPos.transform.forward * 0.5f, Color.blue);
                }

                                if(standing==true)
                                {
                                            // Up arrow either attacks, when the way is blocked, or
                                            // starts running, when it is free. canWalk is not
                                            // changed between the two checks, so exactly one
                                            // branch runs.
                                            if(Input.GetKeyDown(KeyCode.UpArrow))
                                            {
                                                        if(!canWalk)
                                                                    if(UnityEngine.Random.Range(1,3)==1)
                                                                    {
                                                                                myAni.Play("hitCross");
                                                                                crossing=true;
                                                                                standing=false;
                                                                                        StartCoroutine_Auto(parti());
                                                                    }
                                                                    else
                                                                    {
                                                                                myAni.Play("hitLeft");
                                                                                lefting=true;
                                                                                standing=false;
                                                                                        StartCoroutine_Auto(parti());   
                                                                    }
                                                        if(canWalk==true)
                                                        {
                                                                    myAni.Play("run");
                                                                    walking=true;
                                                                    standing=false;
                                                        }
                                            }
                                            // Kick or punch with the same 50/50 choice and lunge
                                            // as on foot.
                                            if(Input.GetKeyDown(KeyCode.DownArrow))
                                                        if(UnityEngine.Random.Range(1,3)==1)
                                                        {
                                                                    myAni.Play("kick");
                                                                    kicking=true;
                                                                    standing=false;
                                                                            StartCoroutine_Auto(forward2kick());
                                                                    Instantiate(kickSnd,myT.position,myT.rotation);
                                                        }
                                                        else
                                                        {
                                                                    myAni.Play("punch");
                                                                    punching=true;
                                                                    standing=false;
                                                                            StartCoroutine_Auto(forward2kick());
                                                                    Instantiate(punchSnd,myT.position,myT.rotation);
                                                        }
                                        }
                                        // Releasing Up stops the run and also clears canWalk. The
                                        // next frame's raycast sets canWalk true again if nothing
                                        // is ahead.
                                        if(Input.GetKeyUp(KeyCode.UpArrow)&&walking==true)
                                        {
                                            myAni.Play("stand");
                                                     standing=true;
                                                     walking=false;
                                                     canWalk=false;
                                        }
                // Turning applies a torque of 10 around Y for every frame an arrow is held.
                // Releasing either arrow zeroes angular velocity so the spin stops at once. Torque
                // only turns the body after FreezeRotationY has been cleared, which the
                // "villianPlace" trigger and thirdPerson do.
                if(Input.GetKey(KeyCode.RightArrow))
                         myRigid.AddTorque(Vector3.up*10);
                 if(Input.GetKey(KeyCode.LeftArrow))
                         myRigid.AddTorque(Vector3.up*-10);
                 if(Input.GetKeyUp(KeyCode.RightArrow))
                         myRigid.angularVelocity=Vector3.zero;
                 if(Input.GetKeyUp(KeyCode.LeftArrow))
                         myRigid.angularVelocity=Vector3.zero;
            }
                        
    }
    /// <summary>
    /// Runs once a second while the hero stands in front of an enemy. It re-casts the 0.7-unit +Z
    /// ray against mask 768. While something is still hit, nothing changes and the hero keeps
    /// standing. When the ray is clear, every action flag is reset, the run clip resumes, the
    /// invoke cancels itself and knowE is re-armed for the next stop.
    /// </summary>
    public virtual void rayFreqnt()
    {
                // A falling hero skips the check, so a defeated hero never starts running again
                // from here.
                if(falling==false)
                    if (Physics.Raycast(rayPos.transform.position, Vector3.forward, out hit, 0.7f, 768))
                    {
                        if (hit.collider.gameObject.name == "enemyA(Clone)")
                        {
                                    
                        }
                    }
                    else
                    {
                                walking = true;
                                standing = false;
                                paining = false;
                                // canWalk is cleared here as well. It only gates movement in
                                // villian mode, so on foot this has no effect on the run.
                                canWalk = false;
                                running=false;
                                lefting=false;
                                kicking=false;
                                punching=false;
                                heading=false;
                                stomaching=false;
                                crossing=false;
                                myAni.Play("run");
                                CancelInvoke("rayFreqnt");
                                knowE=true;
                Debug.DrawRay(rayPos.transform.position, Vector3.forward*0.7f, Color.yellow);
                    }
    }
    /// <summary>
    /// Ends a chariot ride. onCharoit is cleared first so that LateUpdate stops pinning the hero to
    /// the seat before the new position takes hold. The hero is then dropped to ground height and
    /// faced along +Z, and the chariot object is destroyed. chariotCurrent must have been set by
    /// the chariot trigger beforehand.
    /// </summary>
    public virtual void makeChariotOff()
    {
                onCharoit=false;
                Vector3 pos=myT.position;
                pos.y=0;
                myT.position=pos;
                
                Vector3 angles=myT.localEulerAngles;
                angles.y=0;
                myT.localEulerAngles=angles;
                Destroy(chariotCurrent.gameObject);
                // On foot the hero resumes running. In villian mode it stands, because villian
                // movement only starts on input.
                if(!villian)
                {
                            myAni.Play("run");
                            standing=false;
                            walking=true;
                }
                else
                {
                            myAni.Play("stand");
                            standing=true;
                            walking=false;
                }
                // The controller is told that a new chariot is needed and that the off-chariot
                // sound should play; both happen through SendMessage. out4mChariot is spawned at
                // the landing point.
                controller.SendMessage ("newChariot");
                controller.SendMessage ("offChariotSndFun");
                Instantiate(out4mChariot,myT.position,myT.rotation);
    }
    
    public virtual void atkSnd()
            {
                        // Picks 1 or 2 (the upper bound 3 is excluded) and spawns the matching
                        // attack sound prefab, which is destroyed after one second. Exactly one of
                        // the two branches runs.
                        int randomIndex = UnityEngine.Random.Range(1,3);

                        if( randomIndex == 1 )
                        { 

                            var sound=(GameObject)Instantiate(attackSnd1,myT.position,myT.rotation); 
                            Destroy(sound,1);
                        }
                        if( randomIndex == 2 )
                        {
                            var sound2=(GameObject)Instantiate(attackSnd2,myT.position,myT.rotation); 
                            Destroy(sound2,1);
                        }
            }
            /// <summary>
            /// Ends a left swing: clears its flag and returns to standing, which re-enables attack
            /// input.
            /// </summary>
            public virtual void leftingFun()
            {
                         lefting = false;
                        standing = true;
                        myAni.Play("stand");
            }
            /// <summary>
            /// Same reset for the stomach action. No code here sets stomaching, but painingFun and
            /// rayFreqnt clear it.
            /// </summary>
            public virtual void stomachingFun()
            {
                         stomaching = false;
                        standing = true;
                        myAni.Play("stand");
            }
            /// <summary>
            /// Ends a cross swing. This is the reset for both the keyboard and the swipe cross
            /// attacks, and for the chariot swing.
            /// </summary>
            public virtual void crossingFun()
            {
                         crossing = false;
                        standing = true;
                        myAni.Play("stand"); 
               }
               /// <summary>
               /// Ends a kick and returns to standing.
               /// </summary>
               public virtual void kickingFun()
            {
                        kicking = false;
                       standing = true;
                       myAni.Play("stand");
            }
            /// <summary>
            /// Ends a punch and returns to standing.
            /// </summary>
            public virtual void punhingFun()
            {
                       punching = false;
                      standing = true;
                      myAni.Play("stand");
            }
            /// <summary>
            /// Lunge for kicks and punches: a step of 3 units per second times the current frame
            /// time forward, then after half a second an equal step back. At 60 fps each step is
            /// about 0.05 units. The two steps use the frame times of their own frames, so they
            /// cancel exactly only when those times match.
            /// </summary>
            public virtual IEnumerator forward2kick ()
            {
                        myRigid.MovePosition(myT.position+myT.forward*3*Time.deltaTime);
                    yield return new WaitForSeconds(0.5F);
                        myRigid.MovePosition(myT.position+myT.forward*-3*Time.deltaTime);
            }
            /// <summary>
            /// Opens the sword window: the hitbox is enabled and particles emit at 300 per second
            /// for one second, then both are switched off. Calls can overlap, and whichever
            /// finishes first closes the window for all of them.
            /// </summary>
            public virtual IEnumerator parti ()
            {
                swordParticles.GetComponent<BoxCollider>().enabled = true;
                swordParticles.GetComponent<ParticleSystem>().emissionRate = 300;
                yield return new WaitForSeconds(1);
                swordParticles.GetComponent<ParticleSystem>().emissionRate = 0;
                swordParticles.GetComponent<BoxCollider>().enabled = false;
            }
            public virtual IEnumerator painingFun ()
            {
                        // A 50/50 choice between two pairs of blood and pain sound prefabs, each
                        // destroyed after one second.
                        int randomIndex = UnityEngine.Random.Range(1,3);

                        if( randomIndex == 1 )
                        { 

                            var bld=(GameObject)Instantiate(bloodSnd1,myT.position,myT.rotation);
                            var sound=(GameObject)Instantiate(pain1snd,myT.position,myT.rotation);                            
                            Destroy(bld,1);
                            Destroy(sound,1);
                        }
                        if( randomIndex == 2 )
                        {
                            var bld=(GameObject)Instantiate(bloodSnd2,myT.position,myT.rotation); 
                            var sound2=(GameObject)Instantiate(pain2snd,myT.position,myT.rotation);                            
                            Destroy(bld,1);
                            Destroy(sound2,1);                           
                        }

                // The blood effect is placed at the attacker's collider. StartCoroutine runs this
                // method up to its first yield immediately, and Destroy is deferred to the end of
                // the frame. So when a trigger destroys the hitting object right after starting
                // this method, its position is still readable here.
                var bld2 = (GameObject)Instantiate (blood, hurtBy.transform.position, myT.rotation);
                Destroy (bld2, 1.5f);
                // Every action flag is cleared, so no attack can start and neither movement path
                // moves the hero until painEnd or rayFreqnt restores a state.
                canWalk=false;
                        standing = false;
                        walking = false;
                        running=false;
                        lefting=false;
                        kicking=false;
                        punching=false;
                        heading=false;
                        stomaching=false;
                        crossing=false;
                        // Health is owned by guiS. This method only asks for a reduction through
                        // the "minus20" message and reads the result back after the end of the
                        // frame.
                        guiAll.SendMessage("minus20");
                        yield return new WaitForEndOfFrame();
                        
                                    health=(int)((guiS) guiAll.GetComponent(typeof(guiS))).health ; 

                                    // A result of zero or below starts the fall and the death
                                    // sound; falling then blocks further damage from the guarded
                                    // triggers and stops rayFreqnt. Otherwise paining is set,
                                    // which blocks the guarded damage triggers until painEnd
                                    // clears it.
                                    if(health<=0)
                                    {
                                                falling=true;
                                                myAni.Play("fall");
                                                Instantiate(deadSnd,myT.position,myT.rotation);
                                    }
                                    else
                                    {
                                                paining=true;
                                                myAni.Play("pain");
                                    }
                                    // Only a villian is knocked back, at speed 3 along the root
                                    // forward axis of the attacking object.
                                    if(villian==true)
                                                myRigid.velocity=hurtBy.transform.root.forward*3;
            }
            /// <summary>
            /// Leaves the pain state. On foot the hero resumes running; on a chariot it stands; in
            /// villian mode it stands and waits for input. The falling flag is not touched here.
            /// </summary>
            public virtual void painEnd ()
            {
                        paining=false;
                        if(!villian)
                        {
                                    if(!onCharoit)
                                    {
                                                walking=true;
                                                myAni.Play("run");
                                    }
                                    if(onCharoit==true)
                                    {
                                                standing=true;
                                                myAni.Play("stand");

                                    }
                        }
                        if(villian==true)
                        {
                                    standing=true;
                                    myAni.Play("stand");
                        }
            }
            
            /// <summary>
            /// Defeat sequence. The controller's music stops, and one second later the hero's box
            /// and sphere colliders are removed and the controller is told "losed".
            /// </summary>
            public virtual IEnumerator fallEnd ()
            {
                        controller.GetComponent<AudioSource> ().Stop ();
                    yield return new WaitForSeconds(1);
                        Destroy(GetComponent(typeof(BoxCollider)));

                        Destroy(GetComponent(typeof(SphereCollider)));
                        controller.SendMessage ("losed");
                        ((controllerS) controller.GetComponent(typeof(controllerS))).StartCoroutine(deleteLeftOverE ());
                  Destroy(gameObject);
            }
            /// <summary>
            /// Only acts in villian mode, when the hero is hit. It drops the current joystick
            /// touch, snaps the joystick back to joyXY, and zeroes the ThirdPersonController input.
            /// It then disables both controllers for half a second, so only the knockback velocity
            /// that the calling trigger sets next moves the hero.
            /// </summary>
            public virtual IEnumerator charCont()
            {
                        if(villian==true)
                        {
                                    touched=false;
                                    canWalk = false; 
                                        walking = false;
                                        Rect inset=joy.pixelInset;
                                        inset.x=joyXY.x;
                                        inset.y=joyXY.y;
                                        joy.pixelInset=inset;
                                        ((ThirdPersonController) GetComponent(typeof(ThirdPersonController))).h=0;
                                        ((ThirdPersonController) GetComponent(typeof(ThirdPersonController))).v = 0;
                                        GetComponent<CharacterController>().enabled=false;
                                        GetComponent<ThirdPersonController>().enabled=false;
                                        yield return new WaitForSeconds(0.5F);
                            // The position is saved before the controllers are re-enabled and
                            // written back afterwards, so the hero resumes from where the
                            // knockback left it.
                            Vector3 posCurrent= new Vector3 (myT.position.x,myT.position.y,myT.position.z);
                                        GetComponent<CharacterController>().enabled=true;
                                        GetComponent<ThirdPersonController>().enabled=true;
                                        myT.position=posCurrent;
                                        
                        }
            }
            /// <summary>
            /// Unity runs an IEnumerator OnTriggerEnter as a coroutine. Each branch below tests the
            /// collider independently, with no else. A yield inside a branch delays every later
            /// check for the same collider.
            /// </summary>
            public virtual IEnumerator OnTriggerEnter (Collider aa)
                        {
                        // Enemy weapon parts. A hit while already paining or falling only starts
                        // charCont and does not stack another pain sequence.
                        if (aa.gameObject.name == "swordEnemy" || aa.gameObject.name == "eHandCollider" || aa.gameObject.name == "elegCollider") {
                                hurtBy = aa;
                                StartCoroutine_Auto(charCont ());
                                if (falling == false && paining == false)
                                        StartCoroutine_Auto(painingFun ());
                        }
                        if (aa.gameObject.tag == "chariot") {
                                // The chariot's sphere trigger is removed so the same chariot
                                // cannot be entered twice. GameObject.Find returns the first
                                // object named "chariotCharPos", which becomes the seat that
                                // LateUpdate follows.
                                Destroy(aa.GetComponent(typeof(SphereCollider)));
                                chariotCurrent = aa.gameObject;
                                aa.GetComponent<Animation>().Play ("walk");
                                chariotCharPos = GameObject.Find ("chariotCharPos");
                                myT.position = chariotCharPos.transform.position;
                                onCharoit = true;
                                walking = false;
                                standing = true;
                                myAni.Play ("stand");
                                ((chariot) aa.GetComponent(typeof(chariot))).runChariot = true;
                                Instantiate (hero2chariot, myT.position, myT.rotation);
                                controller.SendMessage ("onChariotSndFun");
                        }
                        if (aa.gameObject.name == "catapulBall(Clone)") {
                                // A catapult ball throws the hero backwards at 20 units per second
                                // and is consumed. Pain starts only if the hero is neither falling
                                // nor already paining.
                                myRigid.velocity = transform.forward * -20;


                                hurtBy = aa;
                                Destroy (aa.gameObject);
                                if (falling == false && paining == false)
                                        StartCoroutine_Auto(painingFun ());

                        }
                        // A monster ball behaves like a weapon hit, but the ball is destroyed.
                        if (aa.gameObject.name == "BallMonster(Clone)") {
                                hurtBy = aa;
                                Destroy (aa.gameObject);
                                StartCoroutine_Auto(charCont ());
                                if (falling == false && paining == false)
                                        StartCoroutine_Auto(painingFun ());

                        }
                        // Health pickup: the GUI adds to health through "plus20", and the pickup
                        // is consumed.
                        if (aa.gameObject.tag == "health") {
                                guiAll.SendMessage ("plus20");
                                Instantiate (rechargeSnd, myT.position, myT.rotation);
                                Destroy (aa.gameObject);
                        }
                        // Reaching the end line stops the repeating "ene" invoke on distributerS.
                        // In scene 1, the wait of six seconds runs before the controller receives
                        // "endOfLineFun"; in other scenes the message is sent at once.
                        if (aa.gameObject.name == "endLine") {
                                Destroy (aa.gameObject);
                                ((distributerS) controller.GetComponent(typeof(distributerS))).CancelInvoke ("ene");
                                if (scene==1)
                                        yield return new WaitForSeconds (6f);
                                controller.SendMessage ("endOfLineFun");
                                
                        }
                        // One-time switch into villian mode. It is guarded both by the villian
                        // flag and by destroying the trigger.
                        if (aa.gameObject.name == "villianPlace" && villian == false) {
                                Destroy (aa.gameObject);
                                Instantiate (monsterEnterSnd, myT.position, myT.rotation);
                            villian = true;
                                walking = false;
                                standing = true;
                                canWalk = false;
                                myAni.Play ("stand");
                                // A chariot ride is ended first, so the mode switch starts on foot
                                // with LateUpdate no longer pinning the hero.
                                if(onCharoit==true)
                                        makeChariotOff();
                                // FreezeRotationY is cleared so that the torque turning in Update
                                // can rotate the body. The other rigidbody constraints are kept.
                                myRigid.constraints = myRigid.constraints & ~RigidbodyConstraints.FreezeRotationY;
                                guiAll.SendMessage ("vill");
                                controller.SendMessage ("monsterF");
                        restricted.SetActive(true);
                                // The same save-and-restore of position as in charCont, around
                                // enabling the CharacterController and the ThirdPersonController.
                                Vector3 posCurrent = new Vector3 (myT.position.x, myT.position.y, myT.position.z);
                        GetComponent<CharacterController>().enabled = true;
                                ((Behaviour) GetComponent(typeof(ThirdPersonController))).enabled = true;
                                myT.position = posCurrent;
                                // The three arm objects' sphere colliders are switched off. The
                                // camera then follows the hero through SmoothFollow at height 0.5,
                                // and the "ene" invoke is stopped.
                                arm1.GetComponent<SphereCollider>().enabled = false;
                                arm2.GetComponent<SphereCollider>().enabled = false;
                                arm3.GetComponent<SphereCollider>().enabled = false;
                                ((Behaviour) cam.GetComponent(typeof(SmoothFollow))).enabled = true;
                                ((SmoothFollow) cam.GetComponent(typeof(SmoothFollow))).height = 0.5f;
                                ((distributerS) controller.GetComponent(typeof(distributerS))).CancelInvoke ("ene");
                        
                                    // After three seconds, every object tagged "enemy" at that
                                    // moment is removed by deleteLeftOverE.
                                    yield return new WaitForSeconds (3f);
                        
                                
                                StartCoroutine_Auto(deleteLeftOverE ());
                        }
                        // This branch and the two after it start painingFun even while the hero is
                        // already paining or falling, unlike the guarded branches above. The
                        // clapping particles push the hero along their own forward axis at 25.
                        if (aa.gameObject.name == "partClappingC(Clone)") {
                                hurtBy = aa;
                                Destroy (aa.gameObject);
                                StartCoroutine_Auto(charCont ());
                                myRigid.velocity = aa.transform.forward * 25;
                                standing = false;
                                walking = false;
                                StartCoroutine_Auto(painingFun ());
                        }
                        // Leg particles push the hero backwards along its own forward axis at 25.
                        if (aa.gameObject.name == "leggParticles(Clone)") {
                                hurtBy = aa;
                                StartCoroutine_Auto(charCont ());
                                myRigid.velocity = transform.forward * -25;
                                standing = false;
                                walking = false;
                                StartCoroutine_Auto(painingFun ());
                        }
                        // A tail hit throws the hero sideways at 40, along the negative right axis
                        // of the tail's root object.
                        if (aa.gameObject.name == "tailColli") {
                                hurtBy = aa;
                                StartCoroutine_Auto(charCont ());
                                myRigid.velocity = aa.transform.root.right * -40;
                                standing = false;
                                walking = false;
                                StartCoroutine_Auto(painingFun ());
                        }
                        // Finds the first "monster1(Clone)" and moves it to a fixed point. The
                        // reference is kept in curentMons for the second trigger.
                        if (aa.gameObject.name == "monsterChangeposTrig1") {
                                curentMons = GameObject.Find ("monster1(Clone)");
                                curentMons.transform.position = new Vector3 (0f, 7.35f, 902f);
                                
                        }
                        // This branch depends on curentMons having been set by
                        // "monsterChangeposTrig1" earlier. isVillian makes sure "villianF" is sent
                        // to the controller only once, however often this trigger is entered.
                        if (aa.gameObject.name == "monsterChangeposTrig2") {
                                ((monsterS) curentMons.GetComponent(typeof(monsterS))).balling = false;
                                curentMons.transform.position = new Vector3 (0f, 7.35f, 923f);
                                if (isVillian == false) {
                                        controller.SendMessage ("villianF");
                                        isVillian = true;
                                }
                        }
                        // Unlocks armor for the current scene. The armor prefab always spawns; for
                        // scenes 1 to 3, the matching guiS unlock flag is set and the sphere
                        // collider on that scene's named object is enabled. Other scene numbers
                        // only spawn the armor.
                        if (aa.gameObject.name == "unlocked") {
                                Destroy (aa.gameObject);
                                Instantiate (newArmor, myT.position, myT.rotation);
                                if (scene == 1) {
                                        ((guiS) guiAll.GetComponent(typeof(guiS))).arm1Unlk = true;
                                        GameObject g1 = GameObject.Find ("ball");
                                        g1.GetComponent<SphereCollider>().enabled = true;

                                }
                                if (scene == 2) {
                                        ((guiS) guiAll.GetComponent(typeof(guiS))).arm2Unlk = true;
                                 GameObject g2 = GameObject.Find ("arrows");
                                g2.GetComponent<SphereCollider>().enabled = true;
                        }
                                if (scene == 3) {
                                        ((guiS) guiAll.GetComponent(typeof(guiS))).arm3Unlk = true;
                                 GameObject g3 = GameObject.Find ("carpetSwiper");
                                g3.GetComponent<SphereCollider>().enabled = true;
                        }
                        }
                        // Touching a side bar recentres the hero on x and pushes it 2 units back
                        // in z; for example (3.2, 0, 50) becomes (0, 0, 48).
                        if (aa.gameObject.name == "sideBars") {
                                Vector3 myPos=myT.position;
                                myPos.x=0;
                                myT.position=myPos;
                                
                                myPos=myT.position;
                                myPos.z=myT.position.z-2;
                                myT.position=myPos;
                        }
            }
            
    /// <summary>
    /// Particles from an object named "partSystem" throw the hero backwards at 25. No damage is
    /// dealt here.
    /// </summary>
    public virtual void OnParticleCollision(GameObject other)
    {
                if (other.gameObject.name == "partSystem")
                {
                        myRigid.velocity = transform.forward * -25;
                }
    }
    /// <summary>
    /// Collects the objects tagged "enemy" now, waits 0.1 seconds, then destroys that list. Enemies
    /// created during the wait are not in the list and survive.
    /// </summary>
    public virtual IEnumerator deleteLeftOverE()
    {
                GameObject[] leftOverEobjs = GameObject.FindGameObjectsWithTag("enemy");
                yield return new WaitForSeconds(0.1f);
                for(int s = 0; s < leftOverEobjs.Length; s += 1)
                Destroy(leftOverEobjs[s]);
    }
    
	/// <summary>
	/// LateUpdate runs after Update and animation for the frame. Pinning here keeps the hero on the
	/// seat wherever the chariot's walk animation or movement has put it.
	/// </summary>
	public virtual void LateUpdate ()
	{
                        if(onCharoit==true)
                                    myT.position=chariotCharPos.transform.position; 
	}
    /// <summary>
    /// Another way into villian mode, without the trigger. It enables ThirdPersonController, frees
    /// Y rotation, stops the "ene" invoke and sets the GUI's villian flag. Two rechargers spawn at
    /// ground level, 5 units to each side and 9 ahead; a hero at (1, 0, 100) gets them at (-4, 0,
    /// 109) and (6, 0, 109). Unlike the trigger, it does not enable the CharacterController or the
    /// camera follow.
    /// </summary>
    public virtual void thirdPerson()
    {
                ((Behaviour) GetComponent(typeof(ThirdPersonController))).enabled = true;
        myRigid.constraints = myRigid.constraints & ~RigidbodyConstraints.FreezeRotationY;                 
        Instantiate(rechargers,new Vector3(myT.position.x-5,0,myT.position.z+9),myT.rotation);
        Instantiate(rechargers,new Vector3(myT.position.x+5,0,myT.position.z+9),myT.rotation);
        
                ((distributerS) controller.GetComponent(typeof(distributerS))).CancelInvoke ("ene");
                ((guiS) guiAll.GetComponent(typeof(guiS))).villian = true;
        villian = true;
        walking = false;
        standing = true;
        myAni.Play("stand");
        canWalk = false;  
    }
    public virtual void pain2End()
    {
    }
    public virtual void androidFun()
            {
                        // In lane and chariot mode every active touch is processed in turn. All of
                        // them write the same fp and lp, so with several fingers the last one
                        // handled in a frame decides the swipe.
                        if(villian==false)
                                    foreach(Touch myTouch in Input.touches)
                                    {
                                                if(myTouch.phase == TouchPhase.Began)
                                                {
                                                            fp = myTouch.position;
                                                            lp = myTouch.position;
                                                }

                                                if(myTouch.phase == TouchPhase.Moved)
                                                            lp = myTouch.position;
                                                
                                                // While running, a horizontal drag of more than 10
                                                // pixels strafes at 0.5 units per second. This is
                                                // half the keyboard strafe speed, and it is applied
                                                // once per touch per frame.
                                                if(walking==true)
                                                {
                                                            if(fp.x-lp.x > 10){
                                                                        myRigid.MovePosition(myT.position+myT.right*-0.5f*Time.deltaTime);
                                                            }else if(fp.x-lp.x < -10){
                                                                        myRigid.MovePosition(myT.position+myT.right*0.5f*Time.deltaTime);        
                                                            }
                                                }
                                                if(standing==true)
                                                {
                                                            // While standing, a horizontal swipe of more than 10
                                                            // pixels becomes a cross swing. A leftward swipe
                                                            // (fp.x greater than lp.x) faces -90 degrees on foot
                                                            // or -45 on a chariot; a rightward swipe faces +90
                                                            // or +45.
                                                            if(fp.x-lp.x > 10){
                                                                        if(!onCharoit) {
                                                                                    Vector3 angles=myT.localEulerAngles;
                                                                                    angles.y=-90;
                                                                                    myT.localEulerAngles=angles;
                                                                        } else {
                                                                                    Vector3 angles=myT.localEulerAngles;
                                                                                    angles.y=-45;
                                                                                    myT.localEulerAngles=angles;
                                                                        }
                                                                        myAni.Play("hitCross");
                                                                        standing=false;
                                                                        crossing=true;
                                                                        atkSnd();
                                                                        StartCoroutine_Auto(parti());
                                                            }else if(fp.x-lp.x < -10){
                                                                        if(!onCharoit) {
                                                                                    Vector3 angles=myT.localEulerAngles;
                                                                                    angles.y=90;
                                                                                    myT.localEulerAngles=angles;
                                                                        } else {
                                                                                    Vector3 angles=myT.localEulerAngles;
                                                                                    angles.y=45;
                                                                                    myT.localEulerAngles=angles;
                                                                        }
                                                                        myAni.Play("hitCross");
                                                                        standing=false;
                                                                        crossing=true;
                                                                        atkSnd();
                                                                        StartCoroutine_Auto(parti());
                                                            }
                                                            // A vertical swipe needs more than 20 pixels. Screen
                                                            // y grows upward, so fp.y minus lp.y below -20 means
                                                            // the finger moved up, which gives a forward swing
                                                            // on foot. A downward swipe gives a kick or a punch.
                                                            // Neither vertical swipe does anything on a chariot.
                                                            if(fp.y-lp.y < -20){
                                                                        if(!onCharoit) {
                                                                                    Vector3 angles=myT.localEulerAngles;
                                                                                    angles.y=0;
                                                                                    myT.localEulerAngles=angles;
                                                                                    myAni.Play("hitCross");
                                                                                    standing=false;
                                                                                    crossing=true;
                                                                                    atkSnd();
                                                                                    StartCoroutine_Auto(parti());
                                                                        }
                                                            }else if(fp.y-lp.y > 20){
                                                                        if(!onCharoit) 
                                                                                    if(UnityEngine.Random.Range(1,3)==1)
                                                                                    {
                                                                                                myAni.Play("kick");
                                                                                                standing=false;
                                                                                                kicking=true;
                                                                                                StartCoroutine_Auto(forward2kick());
                                                                                                Instantiate(kickSnd,myT.position,myT.rotation);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                                myAni.Play("punch");
                                                                                                standing=false;
                                                                                                punching=true;
                                                                                                StartCoroutine_Auto(forward2kick());
                                                                                                Instantiate(punchSnd,myT.position,myT.rotation);
                                                                                    }
                                                            }
                                                }
                                    }
                        
                         // In villian mode only the first touch is read, and the joystick and the
                         // attack button are tested against its screen position.
                         if(villian == true)
                         if (Input.touchCount > 0)
        {       
            Vector3 pos = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 5.0f);
            
            Ray ray = Camera.main.ScreenPointToRay(pos);
            
            Touch touch = Input.GetTouch(0);
            
            if (touch.phase == TouchPhase.Began) 
            {       
                // A touch that starts on the joystick enables both controllers, frees movement and
                // starts the run clip. touched lets later Moved events drive the joystick.
                if (joy.HitTest(Input.GetTouch(0).position))
                {
                            touched=true;
                    GetComponent<CharacterController>().enabled=true;
                    GetComponent<ThirdPersonController>().enabled=true;
                        canWalk = true;
                            walking = true;
                            standing = false;
                            GetComponent<Animation>().Stop();
                            myAni.Play("run");     
                }
                // The attack button picks from Range(0,5), which returns 0 to 4. Values 0, 1 and 2
                // give a punch, a kick and a left swing; 3 and 4 both give the cross swing, so the
                // cross is chosen two times in five. Both halts clear walking and standing, so
                // Update accepts no keyboard attack until an end method runs.
                if (hitTxr.HitTest(Input.GetTouch(0).position))
                {
                            walking = false;
                            standing = false;
                            GetComponent<Animation>().Stop();
                            int randomIndex = UnityEngine.Random.Range(0, 5);
                            if( randomIndex == 0 ){myAni.Play("punch");StartCoroutine_Auto(parti());StartCoroutine_Auto(parti());}
                            if( randomIndex == 1 ){myAni.Play("kick");StartCoroutine_Auto(parti());StartCoroutine_Auto(parti());}
                            if( randomIndex == 2 ){myAni.Play("hitLeft");StartCoroutine_Auto(parti());StartCoroutine_Auto(parti());}
                            if( randomIndex > 2 ){myAni.Play("hitCross");StartCoroutine_Auto(parti());StartCoroutine_Auto(parti());}
                }
            }
            // The else below belongs to the inner if. A drag on the joystick without an active
            // joystick touch or without canWalk recentres it and stands the hero, while a drag
            // outside the joystick changes nothing.
            if (touch.phase == TouchPhase.Moved) 
            {       
                if (joy.HitTest(Input.GetTouch(0).position))
                    if(canWalk==true&&touched==true)
                    {   
                                Rect inset = joy.pixelInset;
                                // The joystick is centred under the finger, and its corner is
                                // passed as raw input. A touch at (200, 150) with a 64-pixel-wide
                                // texture puts the inset at (168, 118), which sets h to 84 and v
                                // to 59. The y offset also uses the width.
                                inset.x =  pos.x - inset.width / 2;
                                inset.y =  pos.y - inset.width / 2;
                                joy.pixelInset = inset;
                                
                                ((ThirdPersonController) GetComponent(typeof(ThirdPersonController))).h = joy.pixelInset.x/2;
                                ((ThirdPersonController) GetComponent(typeof(ThirdPersonController))).v = joy.pixelInset.y/2;
                    }
                    else
                    {
                                Rect inset = joy.pixelInset;
                                inset.x=joyXY.x;
                                inset.y=joyXY.y;
                                joy.pixelInset = inset;
                                ((ThirdPersonController) GetComponent(typeof(ThirdPersonController))).h = 0;
                                ((ThirdPersonController) GetComponent(typeof(ThirdPersonController))).v = 0;
                                walking = false;
                                standing = true;
                                myAni.Play("stand");
                    }
            }       
            // Lifting the finger on the joystick resets it and stands the hero. A touch that ends
            // elsewhere leaves the joystick and the flags as they were.
            if (touch.phase == TouchPhase.Ended) 
            { 
                if (joy.HitTest(Input.GetTouch(0).position))
                {
                            touched=false;
                            Rect inset = joy.pixelInset;
                            inset.x=joyXY.x;
                            inset.y=joyXY.y;
                            joy.pixelInset = inset;
                                ((ThirdPersonController) GetComponent(typeof(ThirdPersonController))).h = 0;
                                ((ThirdPersonController) GetComponent(typeof(ThirdPersonController))).v = 0;
                                walking = false;
                                standing = true;
                                myAni.Play("stand");
                }
            }
        }
        }
            /// <summary>
            /// Sets per-clip playback speeds. A speed of 0.3 plays the pain clip at 30% speed, so
            /// it lasts about 3.3 times as long, and win plays three times faster. Each name must
            /// match a clip on the Animation component, or the indexer has no state to return.
            /// </summary>
            public virtual void Main ()
            {
                        GetComponent<Animation> () ["walk"].speed = 1;
                        GetComponent<Animation> () ["hitLeft"].speed = 1;
                        GetComponent<Animation> () ["hitCross"].speed = 1;
                        GetComponent<Animation> () ["pain"].speed = 0.3f;
                        GetComponent<Animation> () ["win"].speed = 3;
                        GetComponent<Animation> () ["run"].speed = 0.7f;
                        GetComponent<Animation> () ["kick"].speed = 1;
                        GetComponent<Animation> () ["punch"].speed = 1;
                        GetComponent<Animation> () ["fall"].speed = 0.8f;
            }
}
