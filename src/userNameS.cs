/*
 * Shows username in this object's GUIText, refreshed once a second after a two-second delay.
 * username is reloaded from the currentUserS component on currentUser after each scene load.
 */
using UnityEngine;

[System.Serializable]
public class userNameS : MonoBehaviour
{
    public string username;

    public virtual void Start()
    {
        InvokeRepeating("almost", 2, 1);
    }

    public virtual void almost()
    {
        GetComponent<GUIText>().text = username;
    }

    public virtual void OnLevelWasLoaded()
    {
        GameObject currentUserObject = GameObject.Find("currentUser");
        username = ((currentUserS) currentUserObject.GetComponent(typeof(currentUserS))).userName;
    }

    public virtual void Main()
    {
    }
}
