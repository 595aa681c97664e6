using UnityEngine;
using System.Collections;

// What the player types in the userInputs fields, and the new user stored on the game server.
public class dataInserter : MonoBehaviour
{
    public string inputEmail;
    public string inputPassword;

    public void emailEntered(string text)       // the email field's end edit
    {
        inputEmail = text;
    }

    public void passwordEntered(string text)    // the password field's end edit
    {
        inputPassword = text;
    }

    public IEnumerator insertCurrentUser()
    {
        currentUserS cu = GameObject.Find("currentUser").GetComponent(typeof(currentUserS)) as currentUserS;

        WWW inserted = new WWW("http://www.gameserver.example/insertUser.php?id=" + WWW.EscapeURL(cu.userid)
            + "&email=" + WWW.EscapeURL(cu.userName) + "&password=" + WWW.EscapeURL(inputPassword)
            + "&tickets=" + WWW.EscapeURL(cu.ticketsStr));
        yield return inserted;
    }
}
