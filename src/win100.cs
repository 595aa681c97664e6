/*
 * Pops up a win banner and then hands control back. Update scales the RectTransform from 0 to full
 * size at 5 per second, about 0.2 s, and clamps at 1. Then a plays the sound, holds for 2.5 s,
 * shrinks the banner to zero, sends winF to the controller and disables this component.
 * OnLevelWasLoaded resets the growth so the banner can play again.
 */
using UnityEngine;
using System.Collections;

public class win100 : MonoBehaviour
{
    public RectTransform aa;
    public bool trig;
    public float b;
    public int spd;

    void Start()
    {
        trig = true;
        // Start overrides any inspector value of spd.
        spd = 5;
    }

    void OnLevelWasLoaded()
    {
        trig = true;
        b = 0;
    }

    void Update()
    {
        if (trig == true)
        {
            b += spd * Time.deltaTime;

            if (b > 1)
            {
                b = 1;
                trig = false;
                StartCoroutine(a());
            }

            aa.localScale = new Vector3(b, b, 1);
        }
    }

    public IEnumerator a()
    {
        GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(2.5f);

        aa.localScale = new Vector3(0, 0, 1);
        trig = false;
        b = 0;

        GameObject ctrl = GameObject.Find("controller");
        ctrl.SendMessage("winF");

        (gameObject.GetComponent(typeof(win100)) as win100).enabled = false;
    }
}
