/*
 * Lays out and animates a screen-space HUD made of GUITexture and GUIText elements: a health bar,
 * a points readout, a bottom bar with three tool icons, a joystick and a hit button. Start reads
 * the scene index from the controller object, sizes elements from the screen width, and enables
 * the tool icons and hero arm colliders that the scene allows. Update resizes and places
 * everything each frame. LateUpdate sinks the bar while villian is set, and reAlign3Tools makes
 * Update raise it again. The a, b and c coroutines hide a tool, wait, then bring it back and
 * re-arm its thrower. OnGUI pauses time to show unlock images.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class guiS : MonoBehaviour
{
	public GUIText pointsTxt; 
	public GUIText pointsInt;
    public GUITexture guiDown;
    public GUITexture carpet; 
	public GUITexture arrow ;
	public GUITexture ball ;
	public GUITexture lit;
	public GUITexture carpetX ;
	public GUITexture arrowX ;
	public int purchased ;
	GameObject interScene ; 
	public int scene ;
	public float wid2 ;
	public float wid ; 
	public GameObject arrows ; 
	public GameObject ballSwiper; 
	public GameObject carpetSwiper ;
	public GameObject reArrangeSnd ; 
	public GameObject hero ;
	public float ww ; 
	public float www;

	public GUITexture joy;
	public GUITexture joyBg; 
	public GUITexture hitTxr;
	
	public bool villian; 
	public bool joyStkMov;
	public bool hitStkMov;
	
	public Texture arm1 ; 
	public Texture arm2 ; 
	public Texture arm3 ;

	public GUIStyle continu ;

	public bool arm1Unlk;
	public bool arm2Unlk;
	public bool arm3Unlk; 

	public GUITexture healthIn ; 
	public GUITexture healthOut ;
	public float health; 
	public float ratioH ;
	public float fullH; 
	public int maxH  ; 
	public GameObject ctrl;
	
	/// <summary>
	/// Per-element rise state read by Update. 0 pins y at 0 each frame, 1 leaves y where a
	/// coroutine put it, and 2 raises y by 150 px/s until it passes 0, then returns to 0.
	/// </summary>
	public int dnA = 0; 
	public int dnC = 0  ; 
	public int dnB = 0 ;
	public int  dnD  = 0 ; 

	public float aa; 
	public float bb  ;
	public float ccc ; 

	public virtual void Start() {
		hero = GameObject.Find("hero") ;

		ctrl = GameObject.Find ("controller");

		scene = ((controllerS)this.ctrl.GetComponent(typeof(controllerS))).wars ;
		arrows = GameObject.Find("arrows");
		ballSwiper = GameObject.Find ("ball");
		carpetSwiper = GameObject.Find ("carpetSwiper") ;

		carpetX.enabled = false ;
		arrowX.enabled = false ;

		if (scene == 0) {


			healthIn.enabled = false;
			healthOut.enabled = false;
			guiDown.enabled = false;
			arrow.enabled = false;
			ball.enabled = false;
			carpet.enabled = false;
			carpetX.enabled = false;
		}
	 
		// Screen.width is an int, so this is integer division; a 1080 px wide screen gives 540.
		ww = Screen.width / 2;

		Rect joyBgRect = joyBg.pixelInset;
		joyBgRect.height = ww;
		joyBgRect.width = ww;
		// -120 is the start offset that vill also sets; Update slides it back to 0.
		joyBgRect.x = -120;
		joyBg.pixelInset = joyBgRect;
		Rect joyRect = joy.pixelInset;
		joyRect.height = ww;
		joyRect.width = ww;
		joyRect.x = -120;
		joy.pixelInset = joyRect;

		Rect hitRect = hitTxr.pixelInset;
		hitRect.height = ww /2 ;
		hitRect.width = ww /2 ;
		// Puts the hit button a full screen width to the right of its transform anchor.
		hitRect.x = Screen.width  ;
		hitTxr.pixelInset = hitRect;
		Vector3 hitPos = hitTxr.transform.position;
		hitPos.y = 0.1f;
		hitTxr.transform.position = hitPos;

	    // All three icons and arm colliders start off. Scene 2 restores ball and arm1, and scene 3
	    // adds arrow and arm2. Carpet and arm3 are turned on only by the unlock button in OnGUI.
	    ball.enabled = false;
		heroS hero_script = (heroS) this.hero.GetComponent(typeof (heroS));
		hero_script.arm1.GetComponent<SphereCollider> ().enabled = false;

		arrow.enabled = false;

		hero_script.arm2.GetComponent<SphereCollider> ().enabled = false;

		carpet.enabled = false;

		hero_script.arm3.GetComponent<SphereCollider> ().enabled = false;

		if (scene == 2) {
			ball.enabled = true;
			hero_script.arm1.GetComponent<SphereCollider> ().enabled = true;
		}
		if (scene == 3) {
			ball.enabled = true;
			hero_script.arm1.GetComponent<SphereCollider> ().enabled = true;
			arrow.enabled = true;
			hero_script.arm2.GetComponent<SphereCollider> ().enabled = true;
		}
		
		Rect inRect = this.healthIn.pixelInset;
		Rect outRect = this.healthOut.pixelInset;
		inRect.width = outRect.width = Screen.width / 2;
		// Health is measured in bar pixels: on a 1080 px screen health, maxH and fullH are all
		// 540.
		this.maxH  = (int) (this.health = Screen.width / 2);
		inRect.height = outRect.height = Screen.height / 55;
		inRect.x = outRect.x = Screen.width / 4;
		this.healthIn.pixelInset = inRect;
		this.healthOut.pixelInset = outRect;

		fullH = health; 
		// minus20 removes 5 * ratioH, which is fullH / 15, so fifteen hits empty a full bar. With
		// fullH 540 each hit costs 36, and plus20 restores 270.
		ratioH = health / 75;




	}

	// PICK UP ADD 
	public virtual void plus20() {
		health += fullH / 2;
		this.wlF();
	}

	public virtual void minus20() {
		health -= this.ratioH * 5;
		this.wlF();
	}


	/// <summary>
	/// Clamps health to the range 0..fullH after every change.
	/// </summary>
	public virtual void wlF() {
		if (!(health <= fullH)) health = fullH;
		if (!(health > 0)) health = 0;
	}
	
    public virtual void Update() {

		Rect healthRect = healthIn.pixelInset;
		// The inner bar's width is the health value itself.
		healthRect.width = health;
		healthIn.pixelInset = healthRect;

		// Each of the three tools gets a third of the screen width.
		this.wid = Screen.width / 3;
		ww = Screen.width / 2;
		
		if (joyStkMov) {
			Rect joyBgRect = joyBg.pixelInset;
			// Slides at 120 px/s, so coming from -120 takes about one second.
			joyBgRect.x += Time.deltaTime * 120;
			joyBg.pixelInset = joyBgRect;
			Rect joyRect = joy.pixelInset;
			joyRect.x += Time.deltaTime * 120;
			joy.pixelInset = joyRect;
			
			// Restore to initial position once slid in
			if (!(this.joyBg.pixelInset.x <= 0)) {
				
				this.joyStkMov = false;
				joyRect.x = 0;
				this.joy.pixelInset = joyRect;
				joyBgRect.x = 0;
				this.joyBg.pixelInset = joyBgRect;
			}
		} 
		if (hitStkMov) {

			// lees than 0.7 so that it reaches in between of screen not so furue
			Vector3 hitPos = hitTxr.transform.position;
			// Moves the transform left each frame and stops once x drops below 0.7.
			hitPos.x -= Time.deltaTime * 20;
			hitTxr.transform.position = hitPos;
			if (!(hitTxr.transform.position.x >= 0.7f)) hitStkMov = false;
		}
		
		Vector2 txtOffset = this.pointsTxt.GetComponent<GUIText>().pixelOffset;
		// Screen-relative placement: on a 1080x1920 screen the label sits at x 90, y 1600.
		txtOffset.x = Screen.width / 12;
		txtOffset.y = Screen.height / 1.2f;
		this.pointsTxt.GetComponent<GUIText>().pixelOffset = txtOffset;
		Vector2 intOffset = this.pointsInt.GetComponent<GUIText>().pixelOffset;
		intOffset.x = Screen.width / 4;
		intOffset.y = Screen.height / 1.2f;
		this.pointsInt.GetComponent<GUIText>().pixelOffset = intOffset;


		Rect ballRect = ball.pixelInset;
		Rect arrowRect = arrow.pixelInset;
		Rect litRect = lit.pixelInset;
		Rect carpetRect = carpet.pixelInset;
		// Widths and heights are rewritten every frame in both modes, but x and y are set only
		// when villian is false.
		ballRect.width = arrowRect.width = litRect.width = carpetRect.width = wid;
		carpetRect.height = litRect.height = arrowRect.height = ballRect.height = Screen.height / 6;

		if (!this.villian) {  // reArrange_Tools
			
			Rect downRect = this.guiDown.pixelInset;
			downRect.width = Screen.width;
			downRect.height = Screen.height / 6;
			downRect.x = 0;

			// y is pinned only while the flag is 0, so the -128 set by a coroutine holds while the
			// flag is 1.
			if (dnD == 0) downRect.y = 0;
			carpetRect.x = 0 ;
			if (dnC == 0) carpetRect.y = 0;
			litRect.x = 0;
			litRect.y = 0;
			// Centres the arrow and right-aligns the ball: on 1080 px the arrow is at x 360 and
			// the ball at 720.
			arrowRect.x = Screen.width / 2 - wid / 2;
			if (dnA == 0) arrowRect.y = 0;
			ballRect.x = Screen.width - wid;
			if (dnB == 0) ballRect.y = 0 ; 

			// Rising from -128 takes under a second. Once y is above 0 the flag resets, and the
			// next frame pins y at 0.
			if (dnA == 2) {
				arrowRect.y += 150 * Time.deltaTime;
				if (!(arrowRect.y <= 0)) this.dnA = 0;
			}
			if (dnB == 2) {
				ballRect.y += 150 * Time.deltaTime;
				if (!(ballRect.y <= 0)) dnB = 0;
			}
			if (dnC == 2) {
				carpetRect.y += 150 * Time.deltaTime;
				if (!(carpetRect.y <= 0)) dnC = 0;
			}
			if (dnD == 2) {
				downRect.y += 150 * Time.deltaTime;
				if (!(downRect.y <= 0)) dnD = 0;
			}

			// guiDown is written here only outside villian mode; during villian mode LateUpdate
			// moves it.
			this.guiDown.pixelInset = downRect;
		}

		ball.pixelInset = ballRect;
		arrow.pixelInset = arrowRect;
		lit.pixelInset = litRect;
		carpet.pixelInset = carpetRect;

	}

	/// <summary>
	/// Must run through StartCoroutine. Hides the arrow 128 px down and holds it with dnA = 1 for 4
	/// s. It then lets Update raise it, plays a sound object that is destroyed after 2 s, and
	/// allows the arrow thrower to fire again.
	/// </summary>
	public virtual IEnumerator a() {
		Rect h = this.arrow.pixelInset;
		h.y = -128;
		this.arrow.pixelInset = h;

		this.dnA = 1;
		yield return new WaitForSeconds(4);
		this.dnA = 2;

       GameObject ra = (GameObject) UnityEngine.Object.Instantiate (this.reArrangeSnd, this.transform.position, this.transform.rotation);
		
		UnityEngine.Object.Destroy(ra, 2); 

		arrowFly arrowscript = (arrowFly) this.arrows.GetComponent(typeof(arrowFly));
		arrowscript.canThrow = true;
	}

	public virtual IEnumerator b() {
		Rect h = this.ball.pixelInset;
		h.y = -128;
		this.ball.pixelInset = h;
		this.dnB = 1;
		yield return new WaitForSeconds(4);
		this.dnB = 2;

		GameObject ra = (GameObject) UnityEngine.Object.Instantiate (this.reArrangeSnd, this.transform.position, this.transform.rotation);

		UnityEngine.Object.Destroy(ra, 2);

		ballFly ballscript = (ballFly) this.ballSwiper.GetComponent(typeof(ballFly));
		ballscript.canThrow = true;
	} 

	/// <summary>
	/// Same cycle as a and b, for the carpet, but it waits 5 s.
	/// </summary>
	public virtual IEnumerator c() {
		Rect h = this.carpet.pixelInset;
		h.y = -128;
		this.carpet.pixelInset = h;

		this.dnC = 1;
		yield return new WaitForSeconds(5);


		this.dnC = 2;
		GameObject ra = (GameObject) UnityEngine.Object.Instantiate (this.reArrangeSnd, this.transform.position, this.transform.rotation);
		UnityEngine.Object.Destroy(ra, 2); 

		carpetFly carpetscript = (carpetFly) this.carpetSwiper.GetComponent(typeof(carpetFly));
		carpetscript.canThrow = true;
	}


	/// <summary>
	/// Hides the lit icon; Update still sizes it each frame.
	/// </summary>
	public virtual void cc() {
		lit.enabled = false; 
	}

	public virtual void LateUpdate() {
		if (this.villian) {
			// Sinks the bar and the arrow, ball, carpet and carpetX icons by 55 px/s until the bar
			// reaches -175, which takes about 3.2 s from 0. Update skips positioning in this mode,
			// so the offsets add up.
			if (!(guiDown.pixelInset.y <= -175)) {
				// Speed of lose down level 
				Rect h = this.guiDown.pixelInset;
				h.y = guiDown.pixelInset.y - 55 * Time.deltaTime;
				this.guiDown.pixelInset = h;

				Rect p = this.arrow.pixelInset;
				p.y = arrow.pixelInset.y - 55 * Time.deltaTime;
				this.arrow.pixelInset = p;

				Rect t = this.ball.pixelInset;
				t.y = ball.pixelInset.y - 55 * Time.deltaTime;
				this.ball.pixelInset = t;

				Rect w = this.carpet.pixelInset;
				w.y = carpet.pixelInset.y - 55 * Time.deltaTime;
				this.carpet.pixelInset = w;
 
				Rect y = this.carpetX.pixelInset;
				y.y = carpetX.pixelInset.y - 55 * Time.deltaTime;
				this.carpetX.pixelInset = y;
			}
		}
 
	}

	/// <summary>
	/// Leaving villian mode with every flag at 2 makes Update raise each element from wherever
	/// LateUpdate left it.
	/// </summary>
	public virtual void reAlign3Tools() {
		this.villian = false;
		dnA = dnB = dnC = dnD = 2;
	}

	public virtual void purchasedFun() {
	}

	/// <summary>
	/// Starts the joystick slide from -120 and the hit button slide, and makes both controls
	/// visible.
	/// </summary>
	public virtual void vill() {
		this.villian = true; 

		joyStkMov = true;
		hitStkMov = true;
		Rect joyBgRect = joyBg.pixelInset;
		joyBgRect.x = -120 ;
		joyBg.pixelInset = joyBgRect;
		Rect joyRect = joy.pixelInset;
		joyRect.x = -120 ;
		joy.pixelInset = joyRect;

		joyBg.enabled = true;
		joy.enabled = true;
		hitTxr.enabled = true;
	}
	
	/// <summary>
	/// Each unlocked arm texture is drawn in the same rect. Time stays frozen until continue is
	/// pressed. The press enables the matching tools, and the arm2 and arm3 colliders, for every
	/// set flag, then clears all flags and resumes time.
	/// </summary>
	public virtual void OnGUI() {

		if (this.arm1Unlk) GUI.DrawTexture(new Rect(Screen.width/8, Screen.height / 8 , Screen.width / 1.35f, Screen.width / 1), this.arm1);
		if (this.arm2Unlk) GUI.DrawTexture(new Rect(Screen.width/8, Screen.height / 8 , Screen.width / 1.35f, Screen.width / 1), this.arm2);
		if (this.arm3Unlk) GUI.DrawTexture(new Rect(Screen.width/8, Screen.height / 8 , Screen.width / 1.35f, Screen.width / 1), this.arm3);
		if (this.arm1Unlk || this.arm2Unlk || this.arm3Unlk) {
			Time.timeScale = 0;
			if (GUI.Button(new Rect(Screen.width / 3, Screen.width / 1, Screen.width / 3, Screen.width / 3 / 3), " ", continu)) {
				if (this.arm1Unlk) {
				ball.enabled = true;
			}
			if (this.arm2Unlk) {
				arrow.enabled = true;
				heroS hero_script = (heroS) this.hero.GetComponent(typeof (heroS));
				hero_script.arm2.GetComponent<SphereCollider> ().enabled = true;
			}
			if (this.arm3Unlk) {
				carpet.enabled = true;
				heroS hero_script = (heroS) this.hero.GetComponent(typeof (heroS));
				hero_script.arm3.GetComponent<SphereCollider> ().enabled = true;
			}
			this.arm1Unlk = false;
			this.arm2Unlk = false;
			this.arm3Unlk = false;
			Time.timeScale = 1;
			}
		}
	}

	public virtual void Main() {}
}
