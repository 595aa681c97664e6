/*
 * Moves an object along a waypoint path and then loads the next scene. Each physics step sets the
 * Rigidbody velocity to speed along the facing direction and turns part of the way toward the
 * current waypoint. Once within one unit horizontally, it moves on to the next waypoint. After the
 * last waypoint the component removes itself and scene1 is loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class titleCam : MonoBehaviour
{
    public Transform myTra;
    public Transform[] waypoints;
    public int currentWaypoint;
    public int speed = 20;
    public float inputSteer;
    public float inputTorque = 1;
    public float EngineRPM;
    public float EngineTorque;
    public int drag = 200;
    public Quaternion targetRot;
    public GameObject hero;
    public int dist;
    public GameObject controller;
    public bool playing;
    public int time2end;
    public int time2next;

    void Awake()
    {
        controller = GameObject.Find("controller");
        playing = false;
        hero = GameObject.Find("hero");
        myTra = transform;
    }

    void FixedUpdate()
    {
        GetComponent<Rigidbody>().velocity = myTra.forward * speed;
        // The waypoint is moved to this object's own height, so the distance checked below is
        // horizontal only.
        Vector3 inputVector = myTra.InverseTransformPoint(new Vector3(waypoints[currentWaypoint].position.x, myTra.position.y, waypoints[currentWaypoint].position.z));
        inputSteer = inputVector.x / inputVector.magnitude;
        if (Mathf.Abs(inputSteer) < 1)
            inputTorque = inputVector.z / inputVector.magnitude - Mathf.Abs(inputSteer);
        else
            inputTorque = 0;

        targetRot = Quaternion.LookRotation(waypoints[currentWaypoint].transform.position - myTra.position);
        // Slerp by deltaTime turns only a fraction of the way each step, so the path curves
        // instead of snapping.
        myTra.rotation = Quaternion.Slerp(myTra.rotation, targetRot, Time.deltaTime * 1);

        if (inputVector.magnitude < 1)
            currentWaypoint++;


        if (currentWaypoint == waypoints.Length)
        {

            Destroy(this);
            Application.LoadLevel("scene1");

        }

    }



}
