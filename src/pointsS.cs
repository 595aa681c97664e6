/*
 * Holds the score and writes it into the Text on the same object. Other scripts call the plus
 * methods by SendMessage. After a scene load the total is copied from the interSceneS on the
 * object named interScene, so the score carries across scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
[System.Serializable]
public class pointsS : MonoBehaviour
{
    public int points;
    public string txt2no;
    public GameObject controller;
    public GameObject interScene;
    public string sceneName;

    public IEnumerator OnLevelWasLoaded()
    {
        controller = GameObject.Find("controller");
        interScene = GameObject.Find("interScene");
        // Waiting until the end of the frame gives the loaded scene's objects time to start before
        // points are read.
        yield return new WaitForEndOfFrame();
        points = ((interSceneS) interScene.GetComponent(typeof(interSceneS))).points;
        convert();
    }

    public void plus10()
    {
        points += 10;
        convert();
    }

    public void plus20()
    {
        points += 20;
        convert();
    }

    public void plus50()
    {
        points += 50;
        convert();
    }

    public void plus100()
    {
        points += 100;
        convert();
    }

    public void plus1000()
    {
        points += 1000;
        convert();
    }

    /// <summary>
    /// Every change goes through here, so the text always matches points; for example, 30 followed
    /// by plus10 shows "40".
    /// </summary>
    public void convert()
    {
        txt2no = points.ToString();
        GetComponent<Text>().text = txt2no;
    }
}
