using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Two-step question. The character's sex is picked from one dropdown first, then, only if that is
/// right, the name from a second one. A wrong sex ends the round at once.
/// </summary>
public class CaminoPersonajes : MonoBehaviour {

	/// <summary>
	/// Compared with the dropdown's 0-based selected index, not its label.
	/// </summary>
	[SerializeField] private int sexAnswer;

	//only one of this will be evaluated to be true
	[SerializeField] private string nameAnswerEng;
	[SerializeField] private string nameAnswerEsp;

	//Time
	[SerializeField] private float timeLeft;

	//UI
	[SerializeField] private Text timerText;
	[SerializeField] private Text userText;
	[SerializeField] private Text scoreText;

	//sounds
	[SerializeField] private AudioClip beep;
	[SerializeField] private AudioClip tictac;

	//Screens
	[SerializeField] private GameObject mainScreen;
	[SerializeField] private GameObject resultScreen;

	//Game components
	[SerializeField] private GameObject dropDownSex;
	[SerializeField] private GameObject dropDownNames;

	//Help Guides
	[SerializeField] private GameObject sexGuide;
	[SerializeField] private GameObject bookGuide;
	[SerializeField] private GameObject chapterGuide;

	//Help Buttons
	[SerializeField] private GameObject helpButton1;
	[SerializeField] private GameObject helpButton2;
	[SerializeField] private GameObject helpButton3;

	//Continue Buttons
	[SerializeField] private GameObject ContinueButton1;
	[SerializeField] private GameObject ContinueButton2;

	//Result Screen Texts
	[SerializeField] private GameObject timeUpText;
	[SerializeField] private GameObject rightAnswerText;
	[SerializeField] private GameObject wrongAnswerText;

	//Score Counter
	[SerializeField] private GameObject labels;

	//Help Texts
	[SerializeField] private Text helpScoreText;

	//Score Texts
	[SerializeField] private Text scoreResultText;

	[SerializeField] private Text finalScoreText;

	//CurrentName
	string user;

	//GameScore
	int score; 

	//Help Counter
	int helpPressCount;

	bool soundSwitch = true;
	bool timeSwitch = true;

	void Awake()
	{
		user = PlayerPrefs.GetString ("currentUser");

		string currentPlayerName = PlayerPrefs.GetString (user + "Name");
		score = PlayerPrefs.GetInt (user + "CurrentScore");

		scoreText.text = "SCORE " + score.ToString () + "/20";

		//Update user text
		userText.text = currentPlayerName;
	}

	// Use this for initialization
	void Start () {
		timeLeft = 90f;

		//Start timer
		StartTime();
	}

	void StartTime() {
		if (GameObject.Find("TimeCounter")) 
		{
			GameObject.Find("TimeCounter").SendMessage("StartTime");
		}
	}

	void StopTime()
	{
		if (GameObject.Find("TimeCounter")) 
		{
			GameObject.Find("TimeCounter").SendMessage("StopTime");
		}
	}

	void Update () {
		int roundedTimeLeft = Mathf.RoundToInt(timeLeft);

		scoreText.text = "SCORE " + score.ToString () + "/20";

		timerText.text = roundedTimeLeft.ToString();

		if (timeSwitch) 
		{
			timeLeft -= Time.deltaTime;
		}

		if (roundedTimeLeft == 30 && soundSwitch) 
		{
			timerText.color = Color.yellow;
			gameObject.GetComponent<AudioSource>().PlayOneShot (beep, 0.7F);
			soundSwitch = false;
		}
		if (roundedTimeLeft == 15) 
		{
			soundSwitch = true;
		}
		if (roundedTimeLeft == 10 && soundSwitch) 
		{
			timerText.color = Color.red;
			gameObject.GetComponent<AudioSource>().PlayOneShot (tictac, 0.7F);
			soundSwitch = false;
		}
		if (roundedTimeLeft == 5) 
		{
			soundSwitch = true;
		}
		if (timeLeft < 0 && soundSwitch)
		{
			TimeUp();
		}
	}

	public void Help1() 
	{
		sexGuide.SetActive (true);
		helpPressCount++;

		helpButton1.SetActive (false);
		helpButton2.SetActive (true);
	}

	public void Help2() 
	{
		bookGuide.SetActive (true);
		helpPressCount++;
		helpButton2.SetActive (false);
		helpButton3.SetActive (true);
	}

	public void Help3() 
	{
		chapterGuide.SetActive (true);
		helpPressCount++;
		helpButton3.SetActive (false);
	}

	//Event when user presses sex humanity answer button
	public void CheckSex()
	{
		// Moves the hint chain past the first button if it was not used, without adding to
		// helpPressCount; a chain already past it stays where it is.
		if (helpButton1.activeSelf)
		{
			helpButton1.SetActive (false);
			helpButton2.SetActive (true);
		}

		int sexDropdownValue = dropDownSex.GetComponentInChildren<Dropdown> ().value;

		if (sexDropdownValue == sexAnswer) 
		{
			//disable sex dropDown
			dropDownSex.SetActive (false);

			//activate and update name dropdown
			dropDownNames.SetActive (true);


			//disable contine
			ContinueButton1.SetActive (false);

			//activate second continue
			ContinueButton2.SetActive (true);

		
		} 

		//something wrong
		else
		{
			WrongAnswer ();
		}


	}

	//Event after checked for sex triggered
	public void CheckName()
	{
		if (helpButton2.activeSelf)
		{
			helpButton2.SetActive (false);
			helpButton3.SetActive (true);
		}
		// Freezes the countdown so Update cannot also call TimeUp after the name is submitted.
		timeSwitch = false;
		//Get current value
		string currentDropDownValue = dropDownNames.GetComponentInChildren<Dropdown>().captionText.text;

		gameObject.GetComponent<AudioSource>().Stop();

		// Compares the shown caption text, exactly and case-sensitively, with either language's
		// name, so the dropdown labels must match one of the two strings.
		if ((currentDropDownValue.Equals (nameAnswerEsp)) || (currentDropDownValue.Equals (nameAnswerEng))) 
		{
			//correct answer
			CorrectAnswer();
		} 
		else 
		{
			WrongAnswer();
		}
	}

	//Fire when current answer is corrent
	public void CorrectAnswer ()
	{
		SendMessage ("PlayWinSound");
		//Deactivate name dropDown
		dropDownNames.SetActive(false);

		//Switch Screens
		mainScreen.SetActive(false);
		resultScreen.SetActive(true);

		StopTime ();

		//Activate right answer text
		rightAnswerText.SetActive (true);

		//Help text
		helpScoreText.text = "-" + helpPressCount;

		//Update
		scoreResultText.text = "+4";

		finalScoreText.text = (4 - helpPressCount).ToString ();

		// Award is 4 minus hints taken; for example, one hint gives 3. Only the saved score
		// changes, so the score field and its header keep the pre-round value on this screen.
		int roundScore = 4 - helpPressCount;
		//Update score
		int updatedScore = score + roundScore;
		PlayerPrefs.SetInt(user + "CurrentScore", updatedScore);
	}

	//Fires when user chooses the wrong answer
	public void WrongAnswer()
	{
		// Also reached from CheckSex before CheckName has frozen the timer, so the timer is frozen
		// here too.
		timeSwitch = false;
		SendMessage ("PlayLoseSound");
		labels.SetActive (false);

		dropDownNames.SetActive(false);

		mainScreen.SetActive(false);
		resultScreen.SetActive(true);
		StopTime ();

		wrongAnswerText.SetActive (true);

		//Set hearts
		PlayerPrefs.SetInt ("Hearts", PlayerPrefs.GetInt ("Hearts") - 1);
	}

	//Fires after result screen when user presses next button
	public void NextLevel() {
		//Send message to GameMaster

		//Load wheel or lose scene
		int currentHearts = PlayerPrefs.GetInt("Hearts");

		// With no hearts left the game is lost. Otherwise 20 or more saved points wins and resets
		// the score, and anything less returns to the wheel.
		if (currentHearts <= 0)
		{
			GameObject.Find("GameMaster").SendMessage("LoadScene", "Lose");
		}
		else
		{
			int savedScore = PlayerPrefs.GetInt(user + "CurrentScore");


			if (savedScore >= 20)
			{
				//reset score
				PlayerPrefs.SetInt(user + "CurrentScore", 0);
				//Load win scene
				GameObject.Find("GameMaster").SendMessage("LoadScene", "CaminoVictory");
			}
			else
			{
				GameObject.Find("GameMaster").SendMessage("LoadScene", "CaminoWheel");
			}
		}
	}

	public void TimeUp() {
		labels.SetActive (false);
		timeSwitch = false;

		SendMessage ("PlayLoseSound");
		soundSwitch = false;

		// All hint buttons are hidden, whichever step the round had reached.
		helpButton1.SetActive (false);
		helpButton2.SetActive (false);
		helpButton3.SetActive (false);

		timerText.gameObject.SetActive (false);

		mainScreen.SetActive(false);
		resultScreen.SetActive(true);
		StopTime ();

		timeUpText.SetActive (true);

		PlayerPrefs.SetInt ("Hearts", PlayerPrefs.GetInt ("Hearts") - 1);
	}
}
