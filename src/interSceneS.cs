using UnityEngine;

// Carries the war's points from one scene to the next (pointsS reads them after a load).
public class interSceneS : MonoBehaviour
{
    public int points;

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        if (FindObjectsOfType(GetType()).Length > 1)
            Destroy(this.gameObject);
    }
}
