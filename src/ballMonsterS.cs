/*
 * Looks up the ballMonsterTar object at start and destroys itself on touching anything tagged
 * lands.
 */
using UnityEngine;
[System.Serializable]
public class ballMonsterS : MonoBehaviour
{
    public GameObject ballMonsterTar;

    public void Start()
    {
        ballMonsterTar = GameObject.Find("ballMonsterTar");
    }

    public void OnTriggerEnter(Collider aa)
    {
        if (aa.gameObject.tag == "lands")
            Destroy(gameObject);
    }
}
