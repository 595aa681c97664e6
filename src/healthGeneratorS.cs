/*
 * Destroys this pickup once the hero has moved past it along z, checked every 3 s.
 */
using UnityEngine;

[System.Serializable]
public class healthGeneratorS : MonoBehaviour
{
	public bool oneTimeH ;
	public GameObject hero ; 

	public virtual void Start() {
		// The first check runs 1 s later, after hero has been found below.
		InvokeRepeating("rare", 1, 3);
		hero = GameObject.Find("hero");
	}

	/// <summary>
	/// oneTimeH widens the allowed distance behind the hero from 1 to 20 units.
	/// </summary>
	public virtual void rare() {
		if (!oneTimeH) {
			if (!(this.transform.localPosition.z >= hero.transform.localPosition.z - 1)) UnityEngine.Object.Destroy(this.gameObject);
		}
		else if (!(this.transform.localPosition.z >= hero.transform.localPosition.z - 20)) UnityEngine.Object.Destroy(this.gameObject);
	}


			
	public virtual void Main() {
	}
}
