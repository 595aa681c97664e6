/// <summary>
/// Drives one melee enemy that walks forward under physics until close to the hero, then stands and
/// rolls a random action (attack, sidestep, stop) every 0.4 seconds. Update chooses behaviour from
/// the walking, standing, attacking and dying flags, FixedUpdate moves the body, and LateUpdate
/// keeps it upright and above height 0, and removes it once it falls behind the hero. Trigger
/// contacts decide how it dies or gets hooked onto a chariot hold. A hold's angle and collider size
/// mark it as taken until deadEnd restores them and scatters two coins before removing the enemy.
/// </summary>
[System.Serializable]
public class enemyA : UnityEngine.MonoBehaviour
{
    private UnityEngine.Transform myT;
    private UnityEngine.Transform hT;
    public float dist;
    public UnityEngine.GameObject hero;
    public float runSpd;
    public bool canLook;
    public bool canMov;
    public UnityEngine.GameObject toFollow;
    /// <summary>
    /// True while the enemy is hooked on a chariot hold; Update then pins its position to toFollow.
    /// </summary>
    public bool closed1;
    public UnityEngine.GameObject holdR;
    public UnityEngine.GameObject holdL;
    public UnityEngine.GameObject carpetCur;
    public bool standing;
    public bool walking;
    public bool attacking1;
    public bool attacking2;
    public bool dying;
    /// <summary>
    /// Seconds since the last random roll; Update rerolls rdmNo once this passes 0.4.
    /// </summary>
    public float rdm;
    /// <summary>
    /// Last roll in 1..7, kept between rolls: 1 and 2 start attack, 3 starts attack2, 4 to 6 set
    /// sideways or zero velocity, 7 does nothing.
    /// </summary>
    public int rdmNo;
    public bool iam4hero;
    public UnityEngine.GameObject deadSnd1;
    public UnityEngine.GameObject deadSnd2;
    public UnityEngine.GameObject sword;
    public UnityEngine.GameObject blood;
    public UnityEngine.GameObject pointsInt;
    private UnityEngine.GameObject ctrl;
    /// <summary>
    /// Copied from the controller's wars value after the first frame; while it is 0, LateUpdate
    /// skips the behind-the-hero check.
    /// </summary>
    public int scene;
    public UnityEngine.Rigidbody myRigid;
    public UnityEngine.Animation myAni;
    public UnityEngine.GameObject coins;
    /// <summary>
    /// Set once any collider entering the trigger has an x angle rounding to 90, as a taken chariot
    /// hold does; from then on Update no longer turns toward the hero.
    /// </summary>
    public bool chariotFull;

    virtual public System.Collections.IEnumerator Start() {
        this.myT = this.transform;
        this.pointsInt = UnityEngine.GameObject.Find("pointsInt");
        this.hero = UnityEngine.GameObject.Find("hero");
        this.hT = this.hero.transform;
        this.canLook = true;
        this.canMov = true;
        this.iam4hero = true;
        this.walking = true;
        this.GetComponent<UnityEngine.Animation>().Play("walk");
        this.myRigid = this.GetComponent<UnityEngine.Rigidbody>();
        this.myAni = this.GetComponent<UnityEngine.Animation>();
        // The controller lookup and the scene read happen only after the first frame ends, so
        // scene stays 0 until then.
        yield return new UnityEngine.WaitForEndOfFrame();
        this.ctrl = UnityEngine.GameObject.Find("controller");
        this.scene = ((controllerS)this.ctrl.GetComponent(typeof(controllerS))).wars;
    }

    virtual public void FixedUpdate() {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so with runSpd 2 and a 0.02 s
        // step each step moves 0.04 units along the facing direction.
        if (this.canMov && this.walking)
            this.myRigid.MovePosition(this.myT.position + this.myT.forward * this.runSpd * UnityEngine.Time.deltaTime);
    }

    /// <summary>
    /// Clears both movement flags and hero tracking so Update and FixedUpdate leave the body alone
    /// while the dead clip plays, then removes the object one second later.
    /// </summary>
    virtual public void die4mCataBall() {
        this.standing = false;
        this.walking = false;
        this.myAni.Play("dead");
        this.iam4hero = false;
        this.myRigid.freezeRotation = true;
        UnityEngine.Object.Destroy(this.gameObject, 1);
    }

    virtual public void Update() {
        if (this.iam4hero && this.hero != null) {
            this.dist = UnityEngine.Vector3.Distance(this.hT.position, this.myT.position);
            // The enemy turns toward the hero only inside 2 units, and only if no full chariot
            // hold has been seen.
            if (this.canLook && !(this.dist >= 2))
                if (!this.chariotFull)
                    this.myT.LookAt(hT.position);
            // Under 0.65 units a walking enemy switches to the standing loop; only LateUpdate's
            // turn-around sets walking again.
            if (!(this.dist >= 0.65f))
                if (this.walking) {
                    this.walking = false;
                    this.standing = true;
                }
        }

        if (this.standing) {
            this.myAni.Play("stand");
            this.rdm += UnityEngine.Time.deltaTime;
            // At 60 frames per second the timer passes 0.4 after about 25 frames; Random.Range
            // with int bounds excludes 8, so rdmNo is 1 to 7.
            if (!(this.rdm <= 0.4f)) {
                this.rdmNo = UnityEngine.Random.Range(1, 8);
                this.rdm = 0;
            }

            // rdmNo is not cleared after it acts, so when attackEnd or attack2End restores
            // standing, the same roll fires again until the timer next rerolls.
            if (this.rdmNo == 1 || this.rdmNo == 2) {
                this.standing = false;
                this.attacking1 = true;
                this.myAni.Play("attack");
                ((UnityEngine.Collider)this.sword.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = true;
            }

            if (this.rdmNo == 3) {
                this.standing = false;
                this.attacking2 = true;
                this.myAni.Play("attack2");
                ((UnityEngine.Collider)this.sword.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = true;
            }

            // Sidestep rolls reassign velocity on every standing frame until the next roll: one
            // unit per second to the enemy's right for 4, to the left for 5, stop for 6.
            if (this.rdmNo == 4)
                this.myRigid.velocity = this.myT.right;
            if (this.rdmNo == 5)
                this.myRigid.velocity = this.myT.right * -1;
            if (this.rdmNo == 6)
                this.myRigid.velocity = UnityEngine.Vector3.zero;
        }

        // While hooked on a hold, the body copies the hold's position each frame; setting dying
        // ends this.
        if (!this.canMov && this.closed1 && !this.dying)
            this.myT.position = this.toFollow.transform.position;
        if (this.dying) {
            // Zeroing the quaternion's x and z components leaves only a rotation about the y axis,
            // so a knocked-back body does not tip over.
            UnityEngine.Quaternion rot = this.myT.localRotation;
            rot.x = 0;
            this.myT.localRotation = rot;
            rot = this.myT.localRotation;
            rot.z = 0;
            this.myT.localRotation = rot;
        }
    }

    virtual public void LateUpdate() {
        // Clamps the body to y = 0 so physics pushes cannot sink it below that height.
        if (!(this.myT.position.y >= 0)) {
            UnityEngine.Vector3 pos = this.myT.position;
            pos.y = 0;
            this.myT.position = pos;
        }

        // Euler x and z are cleared every frame after physics and animation have run, so the enemy
        // stays upright.
        UnityEngine.Vector3 angles = this.myT.localEulerAngles;
        angles.x = 0;
        this.myT.localEulerAngles = angles;
        angles = this.myT.localEulerAngles;
        angles.z = 0;
        this.myT.localEulerAngles = angles;
        if (this.scene > 0 && this.hero != null) {
            // With the hero at local z 10, an enemy at 9.7 turns to face 180 degrees and walks
            // away along negative z; once it is below 9.25, the next check destroys it.
            if (!(this.myT.localPosition.z >= this.hT.localPosition.z - 0.25f)) {
                angles = this.myT.localEulerAngles;
                angles.y = 180;
                this.myT.localEulerAngles = angles;
                this.standing = false;
                this.walking = true;
                this.myAni.Play("stand");
            }

            if (!(this.myT.localPosition.z >= this.hT.localPosition.z - 0.75f))
                UnityEngine.Object.Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Returns each hold this enemy occupied to its free state: an x angle of 0 lets the grab check
    /// in OnTriggerEnter accept the hold again, and the collider goes back from radius 1 and height
    /// 7 to 0.5 and 1.5.
    /// </summary>
    virtual public void deadEnd() {
        if (this.holdR != null) {
            UnityEngine.Vector3 holdAngles = this.holdR.transform.localEulerAngles;
            holdAngles.x = 0;
            this.holdR.transform.localEulerAngles = holdAngles;
            ((UnityEngine.CapsuleCollider)(this.holdR.GetComponent(typeof(UnityEngine.CapsuleCollider)))).radius = 0.5f;
            ((UnityEngine.CapsuleCollider)(this.holdR.GetComponent(typeof(UnityEngine.CapsuleCollider)))).height = 1.5f;
        }

        if (this.holdL != null) {
            UnityEngine.Vector3 holdAngles = this.holdL.transform.localEulerAngles;
            holdAngles.x = 0;
            this.holdL.transform.localEulerAngles = holdAngles;
            ((UnityEngine.CapsuleCollider)(this.holdL.GetComponent(typeof(UnityEngine.CapsuleCollider)))).radius = 0.5f;
            ((UnityEngine.CapsuleCollider)(this.holdL.GetComponent(typeof(UnityEngine.CapsuleCollider)))).height = 1.5f;
        }

        // spray removes this object, so it has to run last.
        this.spray();
    }

    virtual public void spray() {
        for (int i = 0; i < 2; i++) {
            // Each coin spawns within 0.2 units of the enemy in x and z, half a unit up, and
            // receives blst right after spawning.
            UnityEngine.GameObject coin = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.coins, new UnityEngine.Vector3(UnityEngine.Random.Range(this.myT.position.x - 0.2f, this.myT.position.x + 0.2f), this.myT.position.y + 0.5f, UnityEngine.Random.Range(this.myT.position.z - 0.2f, this.myT.position.z + 0.2f)), UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(0, 0, 90)));
            coin.gameObject.SendMessage("blst");
            // The object is removed on the second pass; Destroy takes effect at frame end, after
            // both coins exist.
            if (i == 1)
                UnityEngine.Object.Destroy(this.gameObject);
        }
    }

    virtual public void attackEnd() {
        // A dying enemy is left unchanged, so a late call cannot return it to standing.
        if (!this.dying) {
            this.standing = true;
            this.attacking1 = false;
            ((UnityEngine.Collider)this.sword.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
        }
    }

    virtual public void attack2End() {
        // Same as attackEnd, but for the second attack clip.
        if (!this.dying) {
            this.standing = true;
            this.attacking2 = false;
            ((UnityEngine.Collider)this.sword.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
        }
    }

    /// <summary>
    /// Because this is a coroutine, a yield in one case delays every later check for the same
    /// collider. Most cases set dying or remove the object; the hold checks hook the enemy onto a
    /// chariot instead.
    /// </summary>
    virtual public System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider aa) {
        if (aa.gameObject.name == "ballR" || aa.gameObject.name == "ballL") {
            this.myT.LookAt(hT.position);
            // Knocks the body along the ball's right axis at 5 units per second.
            this.myRigid.velocity = aa.transform.right * 5;
            this.walking = false;
            this.standing = false;
            this.dying = true;
            this.myAni.Play("dead");
        }

        if (aa.gameObject.name == "blades") {
            this.myT.LookAt(aa.transform.position);
            // Pushes the body directly away from the blades at 15 units per second; both colliders
            // are removed so nothing else hits it.
            this.myRigid.velocity = this.myT.forward * -15;
            UnityEngine.Object.Destroy(this.GetComponent(typeof(UnityEngine.BoxCollider)));
            this.walking = false;
            this.standing = false;
            this.dying = true;
            this.myAni.Play("dead");
            UnityEngine.Object.Destroy(this.GetComponent(typeof(UnityEngine.CapsuleCollider)));
        }

        if (aa.gameObject.name == "cloth(Clone)") {
            this.canMov = false;
            this.myRigid.isKinematic = true;
            ((UnityEngine.CapsuleCollider)this.GetComponent(typeof(UnityEngine.CapsuleCollider))).radius = 0.3f;
            // The capsule shrinks to 0.3 and the body stops; after one second the object is
            // removed, and later checks for this collider wait out that second.
            yield return new UnityEngine.WaitForSeconds(1);
            UnityEngine.Object.Destroy(this.gameObject);
        }

        if (aa.gameObject.tag == "arrowH") {
            this.walking = false;
            this.standing = false;
            this.dying = true;
            this.myAni.Play("dead");
        }

        if (aa.gameObject.name == "holdR")
            if (aa.transform.localEulerAngles.x == 0)
                if (((chariot)aa.transform.parent.GetComponent(typeof(chariot))).runChariot) {
                    this.canMov = false;
                    this.closed1 = true;
                    this.toFollow = aa.gameObject;
                    UnityEngine.Object.Destroy(this.GetComponent(typeof(UnityEngine.CapsuleCollider)));
                    this.myRigid.freezeRotation = true;
                    this.canLook = false;
                    UnityEngine.Vector3 angles = this.myT.localEulerAngles;
                    angles.x = 0;
                    this.myT.localEulerAngles = angles;
                    angles = this.myT.localEulerAngles;
                    // The enemy faces 225 degrees on the right hold and 135 on the left.
                    angles.y = 225;
                    this.myT.localEulerAngles = angles;
                    UnityEngine.Vector3 holdAngles = aa.transform.localEulerAngles;
                    holdAngles.x = 90;
                    aa.transform.localEulerAngles = holdAngles;
                    ((UnityEngine.CapsuleCollider)aa.GetComponent(typeof(UnityEngine.CapsuleCollider))).radius = 1;
                    ((UnityEngine.CapsuleCollider)aa.GetComponent(typeof(UnityEngine.CapsuleCollider))).height = 7;
                    // Kept so deadEnd can restore this hold.
                    this.holdR = aa.gameObject;
                }

        if (aa.gameObject.name == "holdL")
            if (aa.transform.localEulerAngles.x == 0)
                if (((chariot)aa.transform.parent.GetComponent(typeof(chariot))).runChariot) {
                    this.canMov = false;
                    this.closed1 = true;
                    this.toFollow = aa.gameObject;
                    UnityEngine.Object.Destroy(this.GetComponent(typeof(UnityEngine.CapsuleCollider)));
                    this.myRigid.freezeRotation = true;
                    this.canLook = false;
                    UnityEngine.Vector3 angles = this.myT.localEulerAngles;
                    angles.x = 0;
                    this.myT.localEulerAngles = angles;
                    angles = this.myT.localEulerAngles;
                    angles.y = 135;
                    this.myT.localEulerAngles = angles;
                    UnityEngine.Vector3 holdAngles = aa.transform.localEulerAngles;
                    holdAngles.x = 90;
                    aa.transform.localEulerAngles = holdAngles;
                    ((UnityEngine.CapsuleCollider)aa.GetComponent(typeof(UnityEngine.CapsuleCollider))).radius = 1;
                    ((UnityEngine.CapsuleCollider)aa.GetComponent(typeof(UnityEngine.CapsuleCollider))).height = 7;
                    this.holdL = aa.gameObject;
                }

        // Rounding tolerates float drift; this also fires for the hold just taken above, so the
        // grabbing enemy stops turning toward the hero.
        if (UnityEngine.Mathf.Round(aa.transform.localEulerAngles.x) == 90)
            this.chariotFull = true;
        if (aa.gameObject.name == "swordHero") {
            this.walking = false;
            this.standing = false;
            this.dying = true;
            this.myAni.Play("dead");
            // A hooked enemy loses its box collider and Rigidbody, so no physics moves the body
            // afterwards.
            if (this.closed1) {
                UnityEngine.Object.Destroy(this.GetComponent(typeof(UnityEngine.BoxCollider)));
                UnityEngine.Object.Destroy(this.GetComponent(typeof(UnityEngine.Rigidbody)));
            }

            UnityEngine.Object.Instantiate(this.blood, this.myT.position, this.myT.rotation);
            // Random.Range(0, 2) returns 0 or 1, so each death sound has an even chance; the sound
            // object lives one second.
            if (UnityEngine.Random.Range(0, 2) == 1) {
                UnityEngine.GameObject sound = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.deadSnd1, this.myT.position, this.myT.rotation);
                UnityEngine.Object.Destroy(sound, 1);
            }
            else {
                UnityEngine.GameObject sound = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.deadSnd2, this.myT.position, this.myT.rotation);
                UnityEngine.Object.Destroy(sound, 1);
            }
        }

        if (aa.gameObject.name == "restricted")
            UnityEngine.Object.Destroy(this.gameObject);
    }

    /// <summary>
    /// Speeds under 1 slow each clip: at 0.2 the dead clip runs five times its authored length, and
    /// the walk at 0.3 about 3.3 times.
    /// </summary>
    virtual public void Main() {
        this.GetComponent<UnityEngine.Animation>()["stand"].speed = 0.4f;
        this.GetComponent<UnityEngine.Animation>()["dead"].speed = 0.2f;
        this.GetComponent<UnityEngine.Animation>()["walk"].speed = 0.3f;
        this.GetComponent<UnityEngine.Animation>()["attack"].speed = 0.4f;
        this.GetComponent<UnityEngine.Animation>()["attack2"].speed = 0.4f;
    }
}
