/*
 * Keeps one persistent login helper alive across scene loads and checks an entered email and
 * password against a flat array of user records. On each scene load, aa looks up the scene's UI
 * objects again and, if records are already cached, tells the controller the data is ready.
 * cacheUserInfo fills that cache from getUser4mNet on the same object. validateUser checks the
 * email format; checkInputs then either loads a matching user into currentUser or creates a new
 * user with the next id and asks for it to be inserted. Only hideInvalidIDPASS resets the scan
 * counter and match flag that checkInputs relies on.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class getUserS : MonoBehaviour
{

    public GameObject ctrl;
    /// <summary>
    /// Flat list of record fields: checkInputs reads a user's id just before the email, the
    /// password just after it and the tickets two places after it.
    /// </summary>
    public string[] userDataArray;
    public string inputEmail;
    public string inputPassword;
    public string emailPassCombine;
    public GameObject userInputs;
    public GameObject currentUser;
    public GameObject invalidIDPASS;
    int arrayLength;
    /// <summary>
    /// Counts loop passes in checkInputs across calls; only hideInvalidIDPASS sets it back to 0.
    /// </summary>
    public int ii;
    public bool newOrOld;
    /// <summary>
    /// When true, checkInputs uses inputEmail and inputPassword as already set, instead of reading
    /// them from dataInserter.
    /// </summary>
    public bool user4mGames;
    public string userid;
    public string userticket;
    public string userdeposit;
    public string usermoney;
    public string userprocess;
    public int iid;
    string int2stri;
    public bool result;
    string toCheck;
    public bool tri;
    public bool inputEmail_matched;
    public string inc;


	void Start ()
    {
        StartCoroutine(aa());
        DontDestroyOnLoad(this.gameObject);
        // The coroutine has already started by this point; if another copy survived an earlier
        // load, this newer one is destroyed so a single instance persists.
        if (FindObjectsOfType(GetType()).Length > 1)
            Destroy(this.gameObject);
    }

    void OnLevelWasLoaded()
    {
        // The objects aa found belonged to the previous scene, so they are looked up again.
        StartCoroutine(aa());
    }

   public IEnumerator aa()
    {
        userInputs = GameObject.Find("userInputs");
        ctrl = GameObject.Find("controller");
        currentUser = GameObject.Find("currentUser");
        invalidIDPASS = GameObject.Find("invalidIDPASS");
        invalidIDPASS.GetComponent<Image>().enabled = false;
        invalidIDPASS.GetComponent<Button>().enabled = false;

        yield return new WaitForEndOfFrame();

        // Data cached in an earlier scene is reported to the new scene's controller straight away.
        if (userDataArray != null)
            (ctrl.GetComponent(typeof(controllerS)) as controllerS).wegotDB = true;  
    }

    public void cacheUserInfo()
    {
        // Takes the items array from getUser4mNet and marks the data as ready on the controller.
        userDataArray = (gameObject.GetComponent(typeof(getUser4mNet)) as getUser4mNet).items;

        (ctrl.GetComponent(typeof(controllerS)) as controllerS).wegotDB = true;
    }

	
	public IEnumerator validateUser ()
    {
        inputEmail = (gameObject.GetComponent(typeof(dataInserter)) as dataInserter).inputEmail;

        // A badly formed address shows the error button and skips the record search.
        result = VerifyEmailAddress(inputEmail);
        
        yield return new WaitForEndOfFrame();


        if (result)
            checkInputs();
        else
        {
            invalidIDPASS.GetComponent<Image>().enabled = true;
            invalidIDPASS.GetComponent<Button>().enabled = true;
        }


    }

    public void hideInvalidIDPASS()
    {
        invalidIDPASS.GetComponent<Image>().enabled = false;
        invalidIDPASS.GetComponent<Button>().enabled = false;

        // Both are reset so the next checkInputs scan counts from zero with no earlier match.
        ii = 0;
        inputEmail_matched = false;
    }

	
	public void checkInputs ()
    {
        if(!user4mGames)
        {
    
        inputEmail = (gameObject.GetComponent(typeof(dataInserter)) as dataInserter).inputEmail;
        inputPassword = (gameObject.GetComponent(typeof(dataInserter)) as dataInserter).inputPassword;

        }
        arrayLength = userDataArray.Length;


        // i indexes the array while ii counts passes; after a match the loop still runs through
        // the rest of the array.
        for (int i = 0; i < userDataArray.Length; i++)
        {
            ii++;

            if (inputEmail == userDataArray[i]  )
                {
                inputEmail_matched = true;
                inc = userDataArray[i + 1];


                if (inputPassword == userDataArray[i + 1])
                    {
                    newOrOld = true;

                    // When the password matches, the id just before the email and the tickets two
                    // places after it are handed to currentUser, which then unpacks them.
                    userid = userDataArray[i - 1];
                    userticket = userDataArray[i + 2];

                        var cu0 = currentUser.GetComponent(typeof(currentUserS)) as currentUserS;

                        cu0.userName = inputEmail;
                        cu0.userid = userid;
                        cu0.ticketsStr = userticket;

                        currentUser.SendMessage("unpackUserinfo");
                    
                    }
                    else
                    {

                        // The email exists, but the password next to it differs.
                        invalidIDPASS.GetComponent<Image>().enabled = true;
                        invalidIDPASS.GetComponent<Button>().enabled = true;

                    }
                
                }

            // On the last pass ii equals the array length. If no email matched, the entry five
            // from the end is taken as the id to increment, so "41" becomes "42", and the new user
            // starts with 10 tickets.
            if (ii == userDataArray.Length && inputEmail_matched == false)
            {
                userid = userDataArray[ii-5];  //for new user
                iid = int.Parse(userid);       //for new user
                iid++;                          //for new user
                int2stri = iid.ToString();      //for new user
                
                (currentUser.GetComponent(typeof(currentUserS)) as currentUserS).userid = int2stri;
                (currentUser.GetComponent(typeof(currentUserS)) as currentUserS).userName = inputEmail;
                (currentUser.GetComponent(typeof(currentUserS)) as currentUserS).ticketsStr = "10";
                currentUser.SendMessage("unpackUserinfo");

                // Asks a component on this object to insert the new user.
                SendMessage("insertCurrentUser");

                    
                }
 
        }
            
            

    }

    public void releaseF ()
    {
    }

    

    public void skipUserInput()
    {
        userInputs.GetComponent<Canvas>().enabled = false;

        invalidIDPASS.GetComponent<Image>().enabled = false;
        invalidIDPASS.GetComponent<Button>().enabled = false;

        // Hides the login canvas and the error, then lets the controller go on without a login.
        ctrl.SendMessage("skipNshowADD");
    }


    //email
    public static bool VerifyEmailAddress(string address)
    {
        string[] parts = null;
        string[] dom = null;
        int result = 0;
        parts = address.Split('@');
        if (parts.Length == 2)
        {
            dom = parts[1].Split('.');
            if (dom.Length >= 2)
            {
                if (parts[0].Length == 0 || System.Array.IndexOf(dom, "") >= 0)
                    result = 0;
                //The name or a domain label is Zero Length   
                else
                    result = 1;
                //The name and every domain label have length > 0         
            }
            else
                result = 0;
            //The String is not long enough to have one @ and a Top Leave Domain        
        }
        else
            result = 0;
        //The string does not contain one and only one @ character         
        return (result == 1);
        //Only return true if the result is 1       
    }
    //end of email
}
