/*
 * Declares an empty component with no fields or methods, ready to attach to an object.
 */
using UnityEngine;

public class add_adcolony : MonoBehaviour
{
}
