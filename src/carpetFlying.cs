/*
 * Removes itself four seconds after spawning; its trigger handler checks for enemy-tagged objects
 * and fire-arrow clones but takes no action on either.
 */
using UnityEngine;
[System.Serializable]
public class carpetFlying : MonoBehaviour
{
    public GameObject flames;
    public bool ignition;

    public void Start()
    {
        Destroy(gameObject, 4);
    }

    public void OnTriggerEnter(Collider aa)
    {
        if (aa.gameObject.tag == "enemy")
        {
        }

        if (aa.gameObject.name == "arrowFire(Clone)")
        {
        }
    }
}
