/*
 * Makes this object trail the hero by copying the hero's position in LateUpdate, after the hero
 * has moved that frame, with fixed offsets of 0.5 up and 1 forward on z.
 */
using UnityEngine;
[System.Serializable]
public class camObjS : MonoBehaviour
{
    public GameObject hero;
    public Transform heroT;
    public Transform myT;

    public void Start()
    {
        myT = transform;
        hero = GameObject.Find("hero");
        heroT = hero.transform;
    }


    public void LateUpdate()
    {
        // The null check stops the following once the hero has been destroyed.
        if (hero != null)
        {
            Vector3 pos = myT.position;
            pos.x = heroT.position.x;
            // For example, a hero at (3, 1, 10) puts this object at (3, 1.5, 11).
            pos.y = heroT.position.y + 0.5f;
            pos.z = heroT.position.z + 1;
            myT.position = pos;
        }
    }
}
