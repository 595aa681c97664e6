/*
 * Spawns snd at the door's position and rotation, then destroys the door one second later.
 */
using UnityEngine;
using System;

[Serializable]
public class doorS : MonoBehaviour {
    public GameObject snd;
    public doorS() {
    }
    public void fallSnd() {
        Instantiate(snd, transform.position, transform.rotation);
        Destroy(gameObject, 1);
    }
    public void Main() {
    }
}
