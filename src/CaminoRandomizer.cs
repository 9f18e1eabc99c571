using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CaminoRandomizer : MonoBehaviour {

	//Animations
	[SerializeField] private GameObject sabiasQueAnim;
	[SerializeField] private GameObject esCiertoQueAnim;
	[SerializeField] private GameObject personajesAnim;
	[SerializeField] private GameObject spinAgainText;

	//spin button
	[SerializeField] private GameObject button;

	//Extra
	//Amount of levels per question type
	[SerializeField] private int numberofLevels;
	//Name text obj
	[SerializeField] private Text userText;

	//Score text obj
	[SerializeField] private Text scoreText;
	//Loaded Level
	private string type;

	public void Awake()
	{
		//Get Name and display it
		string user = PlayerPrefs.GetString ("currentUser");
		string currentPlayerName = PlayerPrefs.GetString (user + "Name");
		int score = PlayerPrefs.GetInt (user + "CurrentScore");

		userText.text = currentPlayerName;
		scoreText.text = "SCORE " + score.ToString () + "/20";
	}

	//Event method triggered by spin wheel
	public void SelectRandomGame(int questionType)
	{
		//Activate animation based on question type
		//disable button
		button.GetComponent<Button>().interactable = false;


		//Switch for selecting different animations
		switch (questionType) 
		{
		// Eight wheel segments, two per outcome; 2 and 6 mean spin again.
		case 0:
			type = "CaminoSabiasQue";
			sabiasQueAnim.SetActive (true);
			break;
		case 1:
			type = "CaminoEsCiertoQue";
			esCiertoQueAnim.SetActive (true);
			break;
		case 2:
			type = "again";
			spinAgainText.SetActive (true);
			break;
		case 3:
			type = "CaminoPersonajes";
			personajesAnim.SetActive (true);
			break;
		case 4:
			type = "CaminoSabiasQue";
			sabiasQueAnim.SetActive (true);
			break;
		case 5:
			type = "CaminoEsCiertoQue";
			esCiertoQueAnim.SetActive (true);
			break;
		case 6:
			type = "again";
			spinAgainText.SetActive (true);
			break;
		case 7:
			type = "CaminoPersonajes";
			personajesAnim.SetActive (true);
			break;
		}

		//Wait for 4 secs before actually changing the scene
		StartCoroutine(Wait(questionType));
	}

	//Wait for animation and then start game
	IEnumerator Wait(int questionType) {
		yield return new WaitForSeconds (4);
		//if type is again
		if (type.Equals("again")) {
			// LoadScene is sent to this same object, so a component on it must handle it.
			gameObject.SendMessage ("LoadScene", "CaminoWheel");
		} else
		{
			SelectRandomLevel (questionType);
		}
	}

	//Select a random level based on type
	public void SelectRandomLevel(int questionType)
	{
		// Integer Random.Range excludes the upper bound. With numberofLevels 5 this gives 1 to 5
		// and loads, for example, "CaminoPersonajes3".
		int newNum = Random.Range (1, numberofLevels + 1);
		gameObject.SendMessage("LoadScene", type + newNum);

	}
}
