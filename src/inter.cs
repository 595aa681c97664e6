/*
 * Toggles between the dashboard and s1 scenes on Space, and on Up Arrow sends update4mGames5 to
 * the object named currentUser.
 */
using UnityEngine;

[System.Serializable]
public class inter : MonoBehaviour
{
    public string sceneName;

    public virtual void Start()
    {
        sceneName = Application.loadedLevelName;
    }

    public virtual void OnLevelWasLoaded()
    {
        // Start runs only once, so a copy of this component that survives a scene load relies on
        // this to keep sceneName current.
        sceneName = Application.loadedLevelName;
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (sceneName == "dashboard")
            {
                Application.LoadLevel("s1");
            }
            else
            {
                // Restores normal time before leaving a non-dashboard scene, since noNetMsg sets
                // it to 0 while its message shows.
                Time.timeScale = 1;
                Application.LoadLevel("dashboard");
            }
        }
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            GameObject currentUserObject = GameObject.Find("currentUser");
            currentUserObject.SendMessage("update4mGames5");
        }
    }

    public virtual void Main()
    {
    }
}
