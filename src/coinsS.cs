/*
 * Spawns a coin that plays a sound, scatters in a random sideways direction, then homes on the
 * collector and turns into points. Start finds the camera, the score text and the collector by
 * name and starts LaunchRandomly. After its delay, Update moves the coin toward the collector, and
 * OnTriggerEnter turns contact with the collector into a plus10 message before removing the coin.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class coinsS : MonoBehaviour
{
    Transform myT;
    public GameObject pointsDisplay;
    public GameObject collector;
    public GameObject coinSnd;
    public GameObject coin2poinstSnd;
    public bool gotoTar;
    public GameObject coinChild;
    public GameObject mainCamera;

    public void Start()
    {
        myT = transform;

        mainCamera = GameObject.Find("Main Camera");
        pointsDisplay = GameObject.Find("pointsNo");
        collector = GameObject.Find("coinsCollector");

        // The sound is a separate instance destroyed after two seconds, so it can outlast the
        // coin.
        GameObject d = (GameObject) Instantiate(coinSnd, transform.position, transform.rotation);
        Destroy(d, 2);
        StartCoroutine(LaunchRandomly());
    }


    public void Update()
    {
        coinChild.transform.LookAt(mainCamera.transform);
        // Facing the collector every frame is what lets the forward translation below home in on
        // it.
        myT.LookAt(collector.transform);
        if (gotoTar)
            myT.Translate(Vector3.forward * Time.deltaTime * 25);
    }

    public IEnumerator LaunchRandomly()
    {
        float xx = Random.Range(-1.5f, 1.5f);
        // Integer Random.Range excludes the maximum, so zz is only -1 or 0.
        int zz = Random.Range(-1, 1);
        GetComponent<Rigidbody>().velocity = new Vector3(xx, 0, zz);
        yield return new WaitForSeconds(Random.Range(0.3f, 0.7f));
        // The collider turns on only after the scatter, and the Rigidbody is removed so physics no
        // longer acts against the Translate homing.
        gameObject.GetComponent<SphereCollider>().enabled = true;
        Destroy(GetComponent(typeof(Rigidbody)));
        gotoTar = true;
        // A coin that has not reached the collector within one second is destroyed without adding
        // points.
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }


    public void OnTriggerEnter(Collider aa)
    {
        if (aa.gameObject.name == "coinsCollector")
        {
            GameObject d = (GameObject) Instantiate(coin2poinstSnd, transform.position, transform.rotation);
            Destroy(d, 2);
            pointsDisplay.SendMessage("plus10");
            Destroy(gameObject);
        }
    }
}
