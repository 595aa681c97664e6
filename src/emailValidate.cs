/*
 * Checks the shape of an address: exactly one @, a non-empty part before it, and a domain of two
 * or more non-empty dot-separated labels. Pressing V tests toCheck.
 */
using UnityEngine;

[System.Serializable]
public class emailValidate : MonoBehaviour
{
    public bool result;
    public string toCheck;

    public virtual void Update()
    {
        if (Input.GetKeyUp("v"))
        {
            result = VerifyEmailAddress(toCheck);
            print("Checked " + toCheck + " result is " + result);
        }
    }

    public static bool VerifyEmailAddress(string address)
    {
        string[] parts = null;
        string[] complexParts = null;
        parts = address.Split('@');
        return ((parts.Length == 2) && (parts[0].Length != 0) && ((complexParts = parts[1].Split('.')).Length >= 2)) && (System.Array.IndexOf(complexParts, "") < 0);
    }

    public virtual void Main()
    {
    }
}
