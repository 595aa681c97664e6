/*
 * Spawns the level's scenery, enemy waves and pickups around the hero as it moves forward. Start
 * reads wars from the controllerS on the same GameObject, so both components must sit together. It
 * then schedules enemy waves and health drops with InvokeRepeating, at rates that quicken with
 * wars, and scatters the side rocks once. When called, monsterF and villianF place a boss and its
 * health pickups at fixed positions, and ts records which of them ran last.
 */
using UnityEngine;
using System;

[Serializable]
public class distributerS : MonoBehaviour {
	private GameObject container;
	public int wars;
	public GameObject enemy;
    public GameObject chariot;
    public GameObject monster;
	public GameObject villian;
	private float x11;private float y11;private float z11;
	private Vector3 newPos11;
	private GameObject a11;
	private int s;//counter for spwaning enemy
	public GameObject rock;
	public GameObject hero;
	public Transform hT;
	public GameObject health;
	public GameObject arrows;
    public GameObject interScene;
	public int scene;
	private int noofRocks;
	private int rockArea;
	private int hIntervels;
	public int ts;
	public float yyy;
	public float zzz;
	public float sss;
	void Start() {
		container = GameObject.Find("container");
		wars = ((controllerS)gameObject.GetComponent(typeof(controllerS))).wars;
		hero = GameObject.Find("hero");
		hT=hero.transform;
		// For wars 1, 2 and 3, waves come every 4.5, 4.3 or 4.1 seconds and health every 25, 30 or
		// 35 seconds. With wars 0, neither timer starts.
		if(wars==1){InvokeRepeating("ene", 0, 4.5f); hIntervels=25;}
		if(wars==2){InvokeRepeating("ene", 0, 4.3f); hIntervels=30;}
		if(wars==3){InvokeRepeating("ene", 0, 4.1f); hIntervels=35;}
		if(wars!=0)InvokeRepeating("health4hero", 3, hIntervels); 
		rocksSides();
	}
	/// <summary>
	/// Tries to place 15 enemies in a box 8 units wide, 15 to 30 units ahead of the hero. A point
	/// is used only if a sphere of radius 1.25 there touches no collider. A hit undoes the s++, so
	/// it costs a try but not a slot. After 150 samples the wave stops, so a crowded area can yield
	/// fewer than 15 enemies, or none.
	/// </summary>
	public void ene(){
	s = 0;
	int tries = 0;//a wave gives up when no free spot is found
	while (s < 15 && tries++ < 150){
	x11 = UnityEngine.Random.Range (hT.position.x - 4, hT.position.x + 4);
	y11 = 3;
	z11 = UnityEngine.Random.Range (hT.position.z + 15, hT.position.z + 30);
	newPos11 = new Vector3(x11, y11, z11);
	Collider[] hitColliders11 = Physics.OverlapSphere (newPos11,1.25f);
	if(hitColliders11.Length==0)
	{
	// The overlap test was made at height 3, but the enemy is then lowered to height 0 and
	// parented to container.
	GameObject enemy11 = (GameObject)Instantiate(enemy, newPos11, Quaternion.Euler(0,180,0));
	Vector3 pos11 = enemy11.transform.position;
	pos11.y = 0;
	enemy11.transform.position = pos11;
	enemy11.transform.parent = container.transform;
	} else {s--;}
	s++;}//while {}
	
	}//spawnEnemyD
	public void monsterF(){
		// Stops the periodic health drops. For wars 2 and 3 it places the monster at z 595 with
		// four health pickups at x ±4, z 580 and 590. Only wars 3 sets ts to 1.
		CancelInvoke("health4hero");
		if(wars==2){
		GameObject monster = (GameObject)Instantiate(this.monster, new Vector3(0, 0, 595), Quaternion.Euler(0, 180, 0));
		Instantiate (health, new Vector3(4, 0, 580), Quaternion.Euler(0,0,0));
		Instantiate (health, new Vector3(-4, 0, 580), Quaternion.Euler(0,0,0));
		Instantiate (health, new Vector3(-4, 0, 590), Quaternion.Euler(0,0,0));
		Instantiate (health, new Vector3(4, 0, 590), Quaternion.Euler(0,0,0));}
		if(wars==3){
		GameObject monster = (GameObject)Instantiate(this.monster, new Vector3(0, 0, 595), Quaternion.Euler(0, 180, 0));
		Instantiate (health, new Vector3(4, 0, 580), Quaternion.Euler(0,0,0));
		Instantiate (health, new Vector3(-4, 0, 580), Quaternion.Euler(0,0,0));
		Instantiate (health, new Vector3(-4, 0, 590), Quaternion.Euler(0,0,0));
		Instantiate (health, new Vector3(4, 0, 590), Quaternion.Euler(0,0,0));
		ts=1;}
	
	}//
	public void villianF(){
		ts=2;	
		Instantiate (villian, new Vector3(0, 0.05f, 603), Quaternion.Euler(0, 180, 0));
		Instantiate (health, new Vector3(-9, 14.63f, 975), Quaternion.Euler(0,0,0));
		Instantiate (health, new Vector3(9, 14.63f, 975), Quaternion.Euler(0,0,0));
	}
	public void rocksSides(){
		// Any wars other than 3 gets 100 rock pairs spread over 400 units; wars 3 gets 300 pairs
		// over 1200 units. Each pair is mirrored at x = ±15 and shares its z, its yaw (0 to 359,
		// since the int Range excludes its maximum) and a uniform scale of 0.1 to 0.9.
		if(wars!=3){noofRocks=100;rockArea=400;}else{noofRocks=300;rockArea=1200;}
		for(int i=0; i < noofRocks; i++)
		{
		float z = UnityEngine.Random.Range (transform.position.z, transform.position.z + rockArea);
		int y = UnityEngine.Random.Range (0, 360);
		float x = UnityEngine.Random.Range (0.1f, 0.9f);
		GameObject a = (GameObject)Instantiate(rock, new Vector3(-15, 0, z), Quaternion.Euler(0, y, 0));
		a.transform.parent = container.transform;
		GameObject b = (GameObject)Instantiate(rock, new Vector3(15, 0, z), Quaternion.Euler(0, y, 0));
		b.transform.parent = container.transform;
		a.transform.localScale = new Vector3(x,x,x);
		b.transform.localScale = new Vector3(x,x,x);
		}
	}//rocksSides
	public void health4hero(){
		// Drops a single-use pickup 9 units ahead of the hero and within 1 unit sideways, unless
		// heroS reports villian.
		bool v=((heroS)hero.GetComponent(typeof(heroS))).villian;
		float x = UnityEngine.Random.Range (hT.position.x - 1, hT.position.x + 1);
		float y = 0;
		Vector3 pos=new Vector3(x, y, hT.position.z+9);
		if(!v){
		GameObject hx = (GameObject)Instantiate (health, pos, transform.rotation);
		((healthGeneratorS)hx.GetComponent(typeof(healthGeneratorS))).oneTimeH=true;
		}
	}
	public void newChariot(){
    Instantiate (this.chariot, new Vector3(0, 0, hT.position.z+50), Quaternion.Euler(0, 0, 0));

    }    
	public void s3Health(){
	}
	public void Main(){
	}
}
