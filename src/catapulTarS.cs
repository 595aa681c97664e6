/*
 * Every 0.1 seconds, moves this object to a random ground point near the hero, giving an aiming
 * point that lands close to the hero but not exactly on it.
 */
using UnityEngine;
[System.Serializable]
public class catapulTarS : MonoBehaviour
{
    public GameObject hero;

    public void Start()
    {
        hero = GameObject.Find("hero");
        InvokeRepeating("almost", 0, 0.1f);
    }

    public void almost()
    {
        if (hero != null)
        {
            // x stays within 2 units of the hero and z within 1, and y is forced to 0. For
            // example, a hero at (4, y, 30) gives an x between 2 and 6 and a z between 29 and 31.
            Vector3 pos = transform.position;
            pos.x = Random.Range(hero.transform.position.x - 2, hero.transform.position.x + 2);
            pos.y = 0;
            pos.z = Random.Range(hero.transform.position.z - 1, hero.transform.position.z + 1);
            transform.position = pos;
        }
    }
}
