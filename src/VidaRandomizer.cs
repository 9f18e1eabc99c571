/*
 * Turns a wheel result index into the next scene. SelectRandomGame locks the spin button and maps
 * indices 0–7 to four outcomes, each used twice. It plays the matching animation and, after a
 * four-second coroutine, either reloads the wheel or loads a scene named after the outcome plus a
 * random level number. Scene loads go through a "LoadScene" message sent to this same GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VidaRandomizer : MonoBehaviour
{

    [SerializeField] private GameObject spinAgainAnim;
    [SerializeField] private GameObject jesusAnim;
    [SerializeField] private GameObject surpriseAnim;
    [SerializeField] private GameObject promisegainAnim;
    [SerializeField] private GameObject button;
    /// <summary>
    /// Holds the scene name prefix chosen by SelectRandomGame, or "again" to spin again.
    /// </summary>
    private string type;
    /// <summary>
    /// Random.Range with ints excludes the upper bound, so the + 1 below gives levels 1 through
    /// this value, e.g. 3 gives "VidaPromesa1" to "VidaPromesa3".
    /// </summary>
    [SerializeField] private int numberofLevels;

    [SerializeField] private Text userText;
    [SerializeField] private Text scoreText;

    public void Awake()
    {
        string user = PlayerPrefs.GetString("currentUser");
        string userName = PlayerPrefs.GetString(user + "Name");
        int score = PlayerPrefs.GetInt(user + "CurrentScore");
        userText.text = userName;
        scoreText.text = "SCORE " + score.ToString() + "/20";

    }

    /// <summary>
    /// An index outside 0–7 matches no case, so no animation starts and `type` keeps its previous
    /// value, or null if none has been set yet.
    /// </summary>
    public void SelectRandomGame(int questionType)
    {
        button.GetComponent<Button>().interactable = false;
        switch (questionType)
        {
            case 0:
                type = "VidaSorpresa";
                surpriseAnim.SetActive(true);
                break;

            case 1:
                type = "again";
                spinAgainAnim.SetActive(true);
                break;

            case 2:
                type = "VidaSabiasQueJesus";
                jesusAnim.SetActive(true);
                break;

            case 3:
                type = "VidaPromesa";
                promisegainAnim.SetActive(true);
                break;

            case 4:
                type = "VidaSorpresa";
                surpriseAnim.SetActive(true);
                break;

            case 5:
                type = "again";
                spinAgainAnim.SetActive(true);
                break;

            case 6:
                type = "VidaSabiasQueJesus";
                jesusAnim.SetActive(true);
                break;

            case 7:
                type = "VidaPromesa";
                promisegainAnim.SetActive(true);
                break;
        }
        StartCoroutine(Wait(questionType));
    }

    IEnumerator Wait(int questionType)
    {
        // The four-second wait gives the chosen animation time to play before the scene changes.
        yield return new WaitForSeconds(4);
        if(type.Equals("again"))
        {
            gameObject.SendMessage("LoadScene", "VidaWheel");
        }
        else
        {
            SelectRandomLevel(questionType);
        }
    }

    /// <summary>
    /// The scene name is the prefix plus the level number, e.g. "VidaSorpresa" and 2 give
    /// "VidaSorpresa2".
    /// </summary>
    public void SelectRandomLevel(int questionType)
    {
        int level = Random.Range(1, numberofLevels+1);

        gameObject.SendMessage("LoadScene", type + level);
    }
}
