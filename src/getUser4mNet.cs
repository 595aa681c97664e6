using UnityEngine;
using System.Collections;

// Fetches the user table from the game server for getUserS beside it: id;email;password;tickets;points a user.
public class getUser4mNet : MonoBehaviour
{
    public string[] items;

    void Start()
    {
        StartCoroutine(getItems());
    }

    public IEnumerator getItems()
    {
        WWW itemsData = new WWW("http://www.gameserver.example/geet.php");
        yield return itemsData;

        items = itemsData.text.Split(';');
        if (items.Length >= 5)
            SendMessage("cacheUserInfo");
    }
}
