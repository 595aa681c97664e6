/*
 * Fires the arrow straight ahead at speed and removes it after two seconds, or sooner when it
 * touches anything tagged lands.
 */
using UnityEngine; 
[System.Serializable]
public class arrowS : MonoBehaviour
{
    public float speed;

    public void Start()
    {
        GetComponent<Rigidbody>().velocity = transform.forward * speed;
        Destroy(gameObject, 2);
    }


    public void OnTriggerEnter(Collider aa)
    {
        if (aa.gameObject.tag == "lands")
            Destroy(gameObject);
    }
}
