using UnityEngine;

// Trails the target from behind and above, easing toward that place and looking at the target.
public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distance = 3;
    public float height = 1;
    public float damping = 3;

    void LateUpdate()
    {
        if (target == null)
            return;

        Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
        transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
        transform.LookAt(target);
    }
}
