using UnityEngine;

// Moves the hero by the joystick's h and v (set by heroS and touchNdragS), facing the way it goes.
public class ThirdPersonController : MonoBehaviour
{
    public float h;
    public float v;
    public float walkSpeed = 2;

    void Update()
    {
        Vector3 dir = new Vector3(h, 0, v);
        if (dir == Vector3.zero)
            return;

        dir = dir.normalized;
        transform.rotation = Quaternion.LookRotation(dir);
        transform.position = transform.position + dir * walkSpeed * Time.deltaTime;
    }
}
