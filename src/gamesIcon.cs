/*
 * Scales this icon's X and Z inversely with its distance to tar, never below 0.07, and writes a
 * value derived from the parent's rotation into the y component of its own rotation.
 */
using UnityEngine;

[System.Serializable]
public class gamesIcon : MonoBehaviour
{
    public GameObject tar;
    public float dist;
    public float d;
    public int a;
    public int b;
    public int c;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        dist = Vector3.Distance(tar.transform.position, transform.position);
        Vector3 scale = transform.localScale;
        // For example, d = 1 at distance 10 gives 0.1, while distance 20 gives 0.05, which the
        // check below raises to 0.07.
        scale.x = d / dist;
        transform.localScale = scale;
        scale = transform.localScale;
        scale.z = d / dist;
        transform.localScale = scale;
        // Truncating the quaternion y (range -1..1) gives a = 0 unless y is exactly ±1, and c = a
        // - 2a works out to -a.
        a = (int) transform.parent.rotation.y;
        b = a * 2;
        c = a - b;
        Quaternion rotation = transform.rotation;
        rotation.y = c;
        transform.rotation = rotation;
        if (!(transform.localScale.x >= 0.07f))
        {
            scale = transform.localScale;
            scale.x = 0.07f;
            transform.localScale = scale;
            scale = transform.localScale;
            scale.z = 0.07f;
            transform.localScale = scale;
        }
    }

    public virtual void Main()
    {
    }
}
