/*
 * Start turns balling on and schedules throwBall at 2 seconds, then every 3; each call skips while
 * balling is false or ballMonsterTar is absent.
 */
using UnityEngine;

// The monster: while balling, it throws a BallMonster toward ballMonsterTar every few seconds.
public class monsterS : MonoBehaviour
{
    public bool balling;
    public GameObject ballMonster;
    public GameObject ballPos;
    public float ballSpd = 8;

    void Start()
    {
        balling = true;
        InvokeRepeating("throwBall", 2, 3);
    }

    void throwBall()
    {
        GameObject tar = GameObject.Find("ballMonsterTar");
        if (!balling || tar == null)
            return;

        GameObject b = (GameObject)Instantiate(ballMonster, ballPos.transform.position, Quaternion.identity);
        b.transform.LookAt(tar.transform);
        // Velocity is set once, toward where the target stood at the throw.
        b.GetComponent<Rigidbody>().velocity = b.transform.forward * ballSpd;
    }
}
