using UnityEngine;
using System.Collections;

// The player now playing, kept across scenes: filled in by getUserS at login, or as the guest.
public class currentUserS : MonoBehaviour
{
    public string userName;
    public string userid;
    public string ticketsStr;
    public int tickets;
    public bool loggedIn;
    public int points4mG;

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        if (FindObjectsOfType(GetType()).Length > 1)
            Destroy(this.gameObject);
    }

    public void dispname()
    {
        foreach (userNameS shown in FindObjectsOfType(typeof(userNameS)))
        {
            shown.username = userName;
            shown.almost();
        }
    }

    public void unpackUserinfo()
    {
        tickets = int.Parse(ticketsStr);
        loggedIn = true;
        dispname();
    }

    // Not logged in at the war's end: the user inputs are shown; save once the player logs in.
    public IEnumerator saveBGnew()
    {
        while (!loggedIn)
            yield return null;
        yield return StartCoroutine(saveBGold());
    }

    public IEnumerator saveBGold()
    {
        yield return new WaitForEndOfFrame();   // controllerS sets points4mG right after this message

        WWW saved = new WWW("http://www.gameserver.example/savePoints.php?id=" + WWW.EscapeURL(userid) + "&points=" + points4mG);
        yield return saved;
    }

    public IEnumerator update4mGames5()
    {
        getUserS gu = FindObjectOfType(typeof(getUserS)) as getUserS;
        if (!loggedIn || gu == null)
            yield break;

        gu.user4mGames = true;
        yield return gu.StartCoroutine((gu.GetComponent(typeof(getUser4mNet)) as getUser4mNet).getItems());
        gu.checkInputs();
    }
}
