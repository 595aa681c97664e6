/*
 * Loads scene s1 when the first touch begins over a collider whose GameObject is named icon4,
 * found by casting a ray from the main camera.
 */
using UnityEngine;

[System.Serializable]
public class selectGame : MonoBehaviour
{
    public RaycastHit hit;

    public virtual void Update()
    {
        if (Input.touchCount > 0)
        {
            Ray ray;
            // Only touch index 0 is considered, so other fingers are ignored.
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider.gameObject.name == "icon4")
                    {
                        Application.LoadLevel("s1");
                    }
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
