/*
 * Sizes and places a GUIText from the screen size. The font is width / 17 in integer math, so 1920
 * gives 112. The x offset is 10 px, and the y offset is height / a, so 1080 / 4 gives 270.
 */
using UnityEngine;

public class winCode : MonoBehaviour {

    public int a;

	// Use this for initialization
	void Start () {

        gameObject.GetComponent<GUIText>().fontSize = Screen.width / 17;

        Vector2 offset = gameObject.GetComponent<GUIText>().pixelOffset;
        offset.x = 10;
        gameObject.GetComponent<GUIText>().pixelOffset = offset;

        offset = gameObject.GetComponent<GUIText>().pixelOffset;
        offset.y = Screen.height / a;
        gameObject.GetComponent<GUIText>().pixelOffset = offset;

    }

}
