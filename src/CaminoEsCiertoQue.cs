/*
 * Runs one timed multiple-choice question round. It loads the current player's name and running
 * score from PlayerPrefs, counts down from 90 seconds with audio cues, and lets the player pick
 * one of four options before confirming. The option, hint, Continue and Next handlers are UI
 * callbacks: releasing Continue checks the choice, and releasing Next picks the following scene. A
 * correct answer adds 4 minus the hints used and writes the score back under the user's key, while
 * a wrong answer or the countdown running out takes a heart instead. Sound playback and scene
 * loading go by SendMessage to this object and to objects named "GameMaster" and "TimeCounter".
 */
using UnityEngine;
using UnityEngine.UI;

public class CaminoEsCiertoQue : MonoBehaviour {

	//Answer keys
	[SerializeField] private int rightAnswer;

	//Timer
	[SerializeField] private float timeLeft;

	//UI
	[SerializeField] private Text userText;
	[SerializeField] private Text scoreText;
	[SerializeField] private Text timerText;

	//sounds
	[SerializeField] private AudioClip beep;
	[SerializeField] private AudioClip tictac;

	//Result Screen
	[SerializeField] private Text ResultScoreText;

	//Screen switchers
	[SerializeField] private GameObject mainScreen;
	[SerializeField] private GameObject resultScreen;

	//Result Screens Result texts
	[SerializeField] private GameObject timeUpText;
	[SerializeField] private GameObject rightAnswerText;
	[SerializeField] private GameObject wrongAnswerText;

	//----------------ui buttons
	//BUTTON OPTIONS
	[SerializeField] private GameObject buttonOP1;
	[SerializeField] private GameObject buttonOP2;
	[SerializeField] private GameObject buttonOP3;
	[SerializeField] private GameObject buttonOP4;
	[SerializeField] private GameObject buttonContinue;
	[SerializeField] private GameObject buttonNext;
	[SerializeField] private Sprite downSprite;
	[SerializeField] private Sprite upSprite;

	//continue sprites
	[SerializeField] private Sprite continueDownSprite;
	[SerializeField] private Sprite continueUPSprite;

	//next sprites
	[SerializeField] private Sprite nextDownSprite;
	[SerializeField] private Sprite nextUPSprite;

	//default transform
	private Vector3 unpressedPosition1;
	private Vector3 unpressedPosition2;
	private Vector3 unpressedPosition3;
	private Vector3 unpressedPosition4;


	[SerializeField] private GameObject texts1;
	[SerializeField] private GameObject pressedPosition1;

	[SerializeField] private GameObject texts2;
	[SerializeField] private GameObject pressedPosition2;

	[SerializeField] private GameObject texts3;
	[SerializeField] private GameObject pressedPosition3;

	[SerializeField] private GameObject texts4;
	[SerializeField] private GameObject pressedPosition4;

	//CONTINUE BTN
	[SerializeField] private GameObject textsContinue;
	[SerializeField] private GameObject pressedPositionContinue;

	private Vector3 unpressedPositionContinue;

	//NEXT BTN
	[SerializeField] private GameObject textsNext;
	[SerializeField] private GameObject pressedPositionNext;
	//HELP BUTTONS
	[SerializeField] private GameObject helpButton1;
	[SerializeField] private GameObject helpButton2;
	[SerializeField] private GameObject helpButton3;
	[SerializeField] private GameObject bookGuide;
	[SerializeField] private GameObject chapterGuide;
	[SerializeField] private GameObject verseGuide;

	//Help Text
	[SerializeField] private Text helpScoreText;

	//Score Text
	[SerializeField] private Text scoreResultText;

	[SerializeField] private Text finalScoreText;

	//Score Counter
	[SerializeField] private GameObject labels;

	//score helped by
	private int helpPressCount;

	private Vector3 unpressedPositionNext;

	//Local Score
	private int score;

	//Player Name
	private string user;

	//Answer
	private int answer;

	//Timer
	private float totalTime;

	/// <summary>
	/// soundSwitch lets each timer cue play once per window and also gates TimeUp; timeSwitch stops
	/// the countdown once the round is decided.
	/// </summary>
	bool soundSwitch = true;
	bool timeSwitch = true;

	void Awake()
	{
		//Set default positions

		unpressedPosition1 = texts1.transform.position;
		unpressedPosition2 = texts2.transform.position;
		unpressedPosition3 = texts3.transform.position;
		unpressedPosition4 = texts4.transform.position;

		unpressedPositionContinue = textsContinue.transform.position;
		unpressedPositionNext = textsNext.transform.position;


		// Per-player keys are built by appending a suffix to the current user string, so these
		// reads must match the keys written by CheckAnswer and NextPressUp.
		user = PlayerPrefs.GetString ("currentUser");

		string currentPlayerName = PlayerPrefs.GetString (user + "Name");
		score = PlayerPrefs.GetInt (user + "CurrentScore");

		scoreText.text = "SCORE " + score.ToString () + "/20";

		//Update user text
		userText.text = currentPlayerName;
	}

	// Use this for initialization
	void Start () {
		// Overrides any serialized value, so every round lasts 90 seconds.
		timeLeft = 90f;

		//Start timer
		StartTime();
	}

	//Timer controls
	void StartTime() {
		// The timer object is optional; if it is not found, the message is skipped.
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
		// Rounded before the decrement, so each threshold check holds for about one second of
		// frames; for example, 30 matches while timeLeft is between 29.5 and 30.5, and soundSwitch
		// keeps the beep from repeating within that window.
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
		// Re-arms the switch between cues so the 10-second tick can play, and re-arms it again at
		// 5 so the time-up check below can fire.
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
		// TimeUp clears soundSwitch, so this runs once rather than on every frame after zero.
		if (timeLeft < 0 && soundSwitch)
		{
			TimeUp();
		}
	}

	//This is for the help button
	public void Help1() 
	{
		// Hints unlock in order: each handler reveals a guide and counts itself, the first two
		// enable the next hint button, and the third enables none.
		bookGuide.SetActive (true);
		helpPressCount++;
		helpButton1.SetActive (false);
		helpButton2.SetActive (true);
	}

	public void Help2() 
	{
		chapterGuide.SetActive (true);
		helpPressCount++;
		helpButton2.SetActive (false);
		helpButton3.SetActive (true);
	}

	public void Help3() 
	{
		verseGuide.SetActive (true);
		helpPressCount++;
		helpButton3.SetActive (false);
	}

	//Button select event
	public void Button1Press() 
	{
		// Each option handler presses its own button and releases the other three, so at most one
		// option shows as pressed.
		answer = 1;
		//Visual
		//button1
		buttonOP1.GetComponent<Image>().sprite = downSprite;
		texts1.transform.position = pressedPosition1.transform.position;
		//button2
		buttonOP2.GetComponent<Image>().sprite = upSprite;
		texts2.transform.position = unpressedPosition2;
		//button3
		buttonOP3.GetComponent<Image>().sprite = upSprite;
		texts3.transform.position = unpressedPosition3;
		//button4
		buttonOP4.GetComponent<Image>().sprite = upSprite;
		texts4.transform.position = unpressedPosition4;
	}

	public void Button2Press() 
	{
		answer = 2;
		//Visual
		//button1
		buttonOP1.GetComponent<Image>().sprite = upSprite;
		texts1.transform.position = unpressedPosition1;
		//button2
		buttonOP2.GetComponent<Image>().sprite = downSprite;
		texts2.transform.position = pressedPosition2.transform.position;
		//button3
		buttonOP3.GetComponent<Image>().sprite = upSprite;
		texts3.transform.position = unpressedPosition3;
		//button4
		buttonOP4.GetComponent<Image>().sprite = upSprite;
		texts4.transform.position = unpressedPosition4;
	}

	public void Button3Press() 
	{
		answer = 3;
		//Visual
		//button1
		buttonOP1.GetComponent<Image>().sprite = upSprite;
		texts1.transform.position = unpressedPosition1;
		//button2
		buttonOP2.GetComponent<Image>().sprite = upSprite;
		texts2.transform.position = unpressedPosition2;
		//button3
		buttonOP3.GetComponent<Image>().sprite = downSprite;
		texts3.transform.position = pressedPosition3.transform.position;
		//button4
		buttonOP4.GetComponent<Image>().sprite = upSprite;
		texts4.transform.position = unpressedPosition4;
	}

	public void Button4Press() 
	{
		answer = 4;
		//Visual
		//button1
		buttonOP1.GetComponent<Image>().sprite = upSprite;
		texts1.transform.position = unpressedPosition1;
		//button2
		buttonOP2.GetComponent<Image>().sprite = upSprite;
		texts2.transform.position = unpressedPosition2;
		//button3
		buttonOP3.GetComponent<Image>().sprite = upSprite;
		texts3.transform.position = unpressedPosition3;
		//button4
		buttonOP4.GetComponent<Image>().sprite = downSprite;
		texts4.transform.position = pressedPosition4.transform.position;
	}

	public void ContinuePressDown()
	{
		GameObject.Find("GameMaster").SendMessage("PlayButtonInPressSound");
		buttonContinue.GetComponent<Image>().sprite = continueDownSprite;
		textsContinue.transform.position = pressedPositionContinue.transform.position;
	}

	public void ContinuePressUp()
	{
		GameObject.Find("GameMaster").SendMessage("PlayButtonOutPressSound");
		buttonContinue.GetComponent<Image>().sprite = continueUPSprite;
		textsContinue.transform.position = unpressedPositionContinue;
		// The answer is checked on release, after the button visuals have been restored.
		CheckAnswer ();
	}

	public void NextPressDown()
	{
		GameObject.Find("GameMaster").SendMessage("PlayButtonInPressSound");
		buttonNext.GetComponent<Image>().sprite = nextDownSprite;
		textsNext.transform.position = pressedPositionNext.transform.position;
	}

	public void NextPressUp()
	{
		GameObject.Find("GameMaster").SendMessage("PlayButtonOutPressSound");

		//sprites and positions
		buttonNext.GetComponent<Image>().sprite = nextUPSprite;
		textsNext.transform.position = unpressedPositionNext;

		//load wheel or lose scene
		int currentHearts = PlayerPrefs.GetInt("Hearts");

		// Hearts use a single key with no user prefix; a count of zero or below ends the run on
		// the Lose scene.
		if (currentHearts <= 0)
		{
			GameObject.Find("GameMaster").SendMessage("LoadScene", "Lose");
		}
		else
		{
			// Reads the saved score that CheckAnswer wrote.
			int savedScore = PlayerPrefs.GetInt(user + "CurrentScore");


			// Reaching 20 wins, and the saved score is reset to 0 so counting starts again from
			// zero.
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

	//Check if answer is correct
	public void CheckAnswer() {
		// Stops any timer cue still playing, then freezes and hides the countdown before the
		// result screen appears.
		gameObject.GetComponent<AudioSource>().Stop();
		timeSwitch = false;
		timerText.gameObject.SetActive (false);
		if (answer == rightAnswer) 
		{
			// For example, with two hints used, score rises by 4 - 2 = 2, and the result texts
			// read "-2", "+4" and "2".
			score = score + (4 - helpPressCount);
			ResultScoreText.text = "4";

			mainScreen.SetActive(false);
			resultScreen.SetActive (true);

			StopTime ();

			SendMessage ("PlayWinSound");
			rightAnswerText.SetActive (true);

			helpScoreText.text = "-" + helpPressCount;
			scoreResultText.text = "+4";
			finalScoreText.text = (4 - helpPressCount).ToString ();
			// The score is saved only on a correct answer; this is the value NextPressUp reads to
			// decide on victory.
			PlayerPrefs.SetInt(user + "CurrentScore", score);

		}
		else 
		{
			labels.SetActive (false);
			mainScreen.SetActive(false);
			resultScreen.SetActive (true);
		
			StopTime ();

			SendMessage ("PlayLoseSound");
			wrongAnswerText.SetActive (true);

			ResultScoreText.text = "0";

			//Set hearts
			PlayerPrefs.SetInt ("Hearts", PlayerPrefs.GetInt ("Hearts") - 1);

		}

	}

	public void TimeUp() {
		// Stops the countdown and clears soundSwitch so that Update does not call this again.
		timeSwitch = false;

		SendMessage ("PlayLoseSound");
		soundSwitch = false;

		labels.SetActive (false);
		timerText.gameObject.SetActive (false);

		mainScreen.SetActive(false);
		resultScreen.SetActive(true);
		StopTime ();

		timeUpText.SetActive (true);
		ResultScoreText.text = "0";

		//Set hearts
		PlayerPrefs.SetInt ("Hearts", PlayerPrefs.GetInt ("Hearts") - 1);

	}
}
