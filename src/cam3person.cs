/*
 * Only caches its own transform at start, and its Update does no work.
 */
using UnityEngine;
[System.Serializable]
public class cam3person : MonoBehaviour
{
    public GameObject tar;
    public float smooth;
    public GameObject skyObj;
    Transform myT;
    public float zz;

    public void Start()
    {
        myT = transform;
    }


    public void Update()
    {
    }
}
