/*
 * Switches a bank panel between two sets of three amount buttons. depo shows the deposit set and
 * hides the withdraw set, and widr does the reverse. Each records the mode in depOrwid, 0 for
 * deposit and 1 for withdraw. Start hides the withdraw set, so the panel opens in deposit mode,
 * which matches depOrwid's default of 0.
 */
using UnityEngine;

public class bankS : MonoBehaviour {

    public int depOrwid;

    public GameObject dep100;           //deposit 
    public GameObject dep500;
    public GameObject dep10000;

    public GameObject wid100;           //withdraw
    public GameObject wid500;
    public GameObject wid10000;

   

    public void depo()  //deposit
    {
        depOrwid = 0;  //dep

        wid100.SetActive(false);
        wid500.SetActive(false);
        wid10000.SetActive(false);

        dep100.SetActive(true);
        dep500.SetActive(true);
        dep10000.SetActive(true);
    }

    public void widr()
    {
        depOrwid = 1;    //widr

        dep100.SetActive(false);
        dep500.SetActive(false);
        dep10000.SetActive(false);

        wid100.SetActive(true);
        wid500.SetActive(true);
        wid10000.SetActive(true);

        
    }

	// Use this for initialization
	void Start () {


        wid100.SetActive(false);
        wid500.SetActive(false);
        wid10000.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
