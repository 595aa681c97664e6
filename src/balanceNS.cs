/*
 * Shows balanceAmt as text: two seconds after Start, and then once a second, almost writes the
 * number into the sibling Text component.
 */
using UnityEngine;
using UnityEngine.UI;

public class balanceNS : MonoBehaviour
{
    public float balanceAmt;

    public string txt2no;

    void Start ()
    {
        InvokeRepeating("almost", 2, 1);
    }

    public void almost()
    {
        txt2no = balanceAmt.ToString();
        (GetComponent(typeof(Text))as Text).text = txt2no;

    }

}
