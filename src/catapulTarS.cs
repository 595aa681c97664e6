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
            float x = Random.Range(hero.transform.position.x - 2, hero.transform.position.x + 2);
            Vector3 a = transform.position;
            a.x = x;
            transform.position = a;
            int y = 0;
            Vector3 b = transform.position;
            b.y = y;
            transform.position = b;
            float z = Random.Range(hero.transform.position.z - 1, hero.transform.position.z + 1);
            Vector3 c = transform.position;
            c.z = z;
            transform.position = c;
        }
    }
}
