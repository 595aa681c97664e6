/*
 * Drives the switch from the login screen to offline guest play. noNetMsg hides the loading panel
 * and shows the no-internet and offline panels. playOfflineF, which guiMain.gg reaches by
 * SendMessage, names the current user as the guest, shows the dashboard and hides this object and
 * the login-screen pieces.
 */
using UnityEngine;

[System.Serializable]
public class checkInternet : MonoBehaviour
{
    public GameObject dashBoard;
    public GameObject mainBG;
    public GameObject mainBtns;
    public GameObject userData;
    public GameObject canvas;
    public GameObject nointernet;
    public GameObject offline;
    public GameObject guestloginBtn;
    public GameObject loading;
    public int m;
    public GameObject currentUser;
    private string guestUserName;
    public GameObject guiMain;
    public string guest;

    public virtual void Start()
    {
        m = 28;
        // Copied once here, so later edits to guest are not picked up by playOfflineF.
        guestUserName = guest;
    }

    public virtual void noNetMsg()
    {
        loading.SetActive(false);
        nointernet.SetActive(true);
        offline.SetActive(true);
    }

    public virtual void playOfflineF()
    {
        ((currentUserS) currentUser.GetComponent(typeof(currentUserS))).userName = guestUserName;
        currentUser.SendMessage("dispname");
        dashBoard.SetActive(true);
        mainBtns.SetActive(true);
        gameObject.SetActive(false);
        mainBG.SetActive(false);
        nointernet.SetActive(false);
        offline.SetActive(false);
        canvas.SetActive(false);
        guestloginBtn.SetActive(false);
        guiMain.SendMessage("hideGuestBG");
    }

    public virtual void beforeOfflineEnabled()
    {
        mainBG.SetActive(false);
        canvas.SetActive(false);
        guestloginBtn.SetActive(false);
    }

    public virtual void Main()
    {
    }
}
