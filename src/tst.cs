/*
 * Writes 0 to the bahubaliVar PlayerPrefs entry each time this component starts.
 */
using UnityEngine;

[System.Serializable]
public class tst : MonoBehaviour
{
    public virtual void Start()
    {
        PlayerPrefs.SetInt("bahubaliVar", 0);
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
