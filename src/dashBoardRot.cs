/*
 * Spins this object around the world Y axis from horizontal touch drags, adding each frame's drag
 * to an accumulated yaw angle.
 */
using UnityEngine;

[System.Serializable]
public class dashBoardRot : MonoBehaviour
{
    private object rightFingerID;
    private Vector2 rightFingerInput;
    private float rotationX;
    public float rotationSpeed;

    public virtual void Start()
    {
        rotationSpeed = 20;
    }

    public virtual void Update()
    {
        androidFF();
    }

    public virtual void androidFF()
    {
		foreach(Touch touch in Input.touches)
		{
        if (touch.phase == TouchPhase.Moved)
        {
            // Scaled by frame time. With several touches the last one listed decides, and with no
            // touches the previous value is kept.
            rightFingerInput = touch.deltaPosition * Time.deltaTime;
        }
        else if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
        {
            rightFingerInput = new Vector2(0, 0);
        }
		}
        rotationX += rightFingerInput.x * rotationSpeed;
		// Slerp clamps its factor to 1, so a factor of 5 jumps straight to the target yaw.
		transform.rotation= Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, rotationX, 0),5);
    }

    public virtual void Main()
    {
    }
}
