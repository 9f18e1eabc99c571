/*
 * A timed quiz screen with three options and up to three help hints. Awake reads the current user
 * and score from PlayerPrefs, and Update counts down from 90 seconds, plays warnings at 30 and 10,
 * and calls TimeUp once time runs out. The option buttons record `answer` and show which one is
 * held down. Releasing Continue runs CheckAnswer, which either awards 4 minus the hints used or
 * takes away a heart. Releasing Next then asks the "GameMaster" object to load Lose, Victory or
 * VidaWheel, based on the saved hearts and score.
 */
using UnityEngine;
using UnityEngine.UI;

public class VidaPromesa : MonoBehaviour
{
    /// <summary>
    /// Compared with `answer`, which the option buttons set to 1, 2 or 3; `answer` starts at 0, so
    /// pressing Continue before choosing scores as wrong unless this is 0.
    /// </summary>
    [SerializeField] private int rightAnswer;
    /// <summary>
    /// Serialized, but Start overwrites it with 90 on every run.
    /// </summary>
    [SerializeField] private float timeLeft;
    [SerializeField] private Text userText;
    [SerializeField] private Text scoreText;
    [SerializeField] private Text timerText;
    [SerializeField] private AudioClip beep;
    [SerializeField] private AudioClip tictac;
    [SerializeField] private Text ResultScoreText;
    [SerializeField] private GameObject mainScreen;
    [SerializeField] private GameObject resultScreen;
    [SerializeField] private GameObject timeUpText;
    [SerializeField] private GameObject rightAnswerText;
    [SerializeField] private GameObject wrongAnswerText;
    [SerializeField] private GameObject buttonOP1;
    [SerializeField] private GameObject buttonOP2;
    [SerializeField] private GameObject buttonOP3;
    [SerializeField] private GameObject buttonContinue;
    [SerializeField] private GameObject buttonNext;
    [SerializeField] private Sprite downSprite;
    [SerializeField] private Sprite upSprite;
    [SerializeField] private Sprite continueDownSprite;
    [SerializeField] private Sprite continueUPSprite;
    [SerializeField] private Sprite nextDownSprite;
    [SerializeField] private Sprite nextUPSprite;
    [SerializeField] private GameObject texts1;
    [SerializeField] private GameObject pressedPosition1;
    [SerializeField] private GameObject unpressedPosition1;

    [SerializeField] private GameObject texts2;
    [SerializeField] private GameObject pressedPosition2;
    [SerializeField] private GameObject unpressedPosition2;

    [SerializeField] private GameObject texts3;
    [SerializeField] private GameObject pressedPosition3;
    [SerializeField] private GameObject unpressedPosition3;

    [SerializeField] private GameObject textsContinue;
    [SerializeField] private GameObject pressedPositionContinue;
    [SerializeField] private GameObject unpressedPositionContinue;

    [SerializeField] private GameObject textsNext;
    [SerializeField] private GameObject pressedPositionNext;

    [SerializeField] private GameObject helpButton1;
    [SerializeField] private GameObject helpButton2;
    [SerializeField] private GameObject helpButton3;
    [SerializeField] private GameObject bookGuide;
    [SerializeField] private GameObject chapterGuide;
    [SerializeField] private GameObject verseGuide;
    [SerializeField] private Text helpScoreText;
    [SerializeField] private Text scoreResultText;
    [SerializeField] private Text finalScoreText;
    [SerializeField] private GameObject labels;

    /// <summary>
    /// Each Help method adds one, and CheckAnswer subtracts the total from 4: with 0, 1, 2 or 3
    /// hints a right answer earns 4, 3, 2 or 1.
    /// </summary>
    private int helpPressCount = 0;


    [SerializeField] private GameObject unpressedPositionNext;
    private int score;
    private string user;
    private int answer;
    /// <summary>
    /// Lets each timer warning play once, and is set again at 15 and at 5 so the next check can
    /// fire; TimeUp also needs it set and then clears it, so TimeUp runs only once.
    /// </summary>
    private bool soundSwitch = true;
    /// <summary>
    /// Cleared by CheckAnswer, which freezes the countdown on the result screen.
    /// </summary>
    private bool timeSwitch = true;
    // Use this for initialization
    void Awake()
    {
        // Per-user values are stored under keys built from the user string, such as user + "Name"
        // and user + "CurrentScore".
        user = PlayerPrefs.GetString("currentUser");
        string userName = PlayerPrefs.GetString(user + "Name");
        score = PlayerPrefs.GetInt(user + "CurrentScore");
        // The "/20" matches the score of 20 that NextPressUp treats as a win.
        scoreText.text = "SCORE " + score.ToString() + "/20";
        userText.text = userName;
    }
    void Start()
    {
        timeLeft = 90.0f;
        StartTime();
    }

    /// <summary>
    /// Forwards to a "TimeCounter" object if the scene has one, and does nothing otherwise;
    /// StopTime below works the same way.
    /// </summary>
    void StartTime()
    {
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
    // Update is called once per frame
    void Update()
    {
        // Rounding makes each check below true for about one second, e.g. 30 matches while
        // timeLeft is between 29.5 and 30.5; soundSwitch stops the sound repeating every frame in
        // that window.
        int timeRound = Mathf.RoundToInt(timeLeft);
        scoreText.text = "SCORE " + score.ToString() + "/20";
        timerText.text = timeRound.ToString();
        if (timeSwitch)
        {
            timeLeft -= Time.deltaTime;
        }

        if (timeRound == 30 && soundSwitch)
        {
            timerText.color = Color.yellow;
            gameObject.GetComponent<AudioSource>().PlayOneShot(beep, 0.7f);
            soundSwitch = false;
        }
        // Sets the flag again between the two warnings, so the 10-second warning can fire after
        // the 30-second one has cleared it.
        if (timeRound == 15)
        {
            soundSwitch = true;
        }

        if (timeRound == 10 && soundSwitch)
        {
            timerText.color = Color.red;
            gameObject.GetComponent<AudioSource>().PlayOneShot(tictac, 0.7f);
            soundSwitch = false;
        }
        if (timeRound == 5)
        {
            soundSwitch = true;
        }
        // soundSwitch was last set at 5, so this passes once below zero, and TimeUp clears it
        // again to stop it repeating.
        if (timeLeft < 0.0f && soundSwitch == true)
        {
            TimeUp();
        }
    }

    /// <summary>
    /// The hints unlock in a chain: each Help hides its own button and Help1 and Help2 show the
    /// next one.
    /// </summary>
    public void Help1()
    {
        bookGuide.SetActive(true);
        helpPressCount += 1;
        helpButton1.SetActive(false);
        helpButton2.SetActive(true);
    }

    public void Help2()
    {
        chapterGuide.SetActive(true);
        helpPressCount += 1;
        helpButton2.SetActive(false);
        helpButton3.SetActive(true);
    }

    public void Help3()
    {
        verseGuide.SetActive(true);
        helpPressCount += 1;
        helpButton3.SetActive(false);
    }

    /// <summary>
    /// Exactly one option shows the pressed sprite, and its text moves to the pressed anchor; the
    /// other two are reset, so a new choice replaces the old one.
    /// </summary>
    public void Button1Press()
    {
        answer = 1;
        buttonOP1.GetComponent<Image>().sprite = downSprite;
        texts1.transform.position = pressedPosition1.transform.position;

        buttonOP2.GetComponent<Image>().sprite = upSprite;
        texts2.transform.position = unpressedPosition2.transform.position;
		
        buttonOP3.GetComponent<Image>().sprite = upSprite;
        texts3.transform.position = unpressedPosition3.transform.position;
    }
	
    public void Button2Press()
    {
        answer = 2;
        buttonOP1.GetComponent<Image>().sprite = upSprite;
        texts1.transform.position = unpressedPosition1.transform.position;
		
        buttonOP2.GetComponent<Image>().sprite = downSprite;
        texts2.transform.position = pressedPosition2.transform.position;
		
        buttonOP3.GetComponent<Image>().sprite = upSprite;
        texts3.transform.position = unpressedPosition3.transform.position;
    }
	
    public void Button3Press()
    {
        answer = 3;
        buttonOP1.GetComponent<Image>().sprite = upSprite;
        texts1.transform.position = unpressedPosition1.transform.position;
		
        buttonOP2.GetComponent<Image>().sprite = upSprite;
        texts2.transform.position = unpressedPosition2.transform.position;
		
        buttonOP3.GetComponent<Image>().sprite = downSprite;
        texts3.transform.position = pressedPosition3.transform.position;
    }

    /// <summary>
    /// Changes only the look and plays a sound; the answer is checked when the button is released,
    /// in ContinuePressUp.
    /// </summary>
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
        textsContinue.transform.position = unpressedPositionContinue.transform.position;
        CheckAnswer();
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
        buttonNext.GetComponent<Image>().sprite = nextUPSprite;
        textsNext.transform.position = unpressedPositionNext.transform.position;
        // "Hearts" is a global key, not tied to the user, and is read after CheckAnswer or TimeUp
        // has already taken any heart away.
        int health = PlayerPrefs.GetInt("Hearts");
        if (health <= 0)
        {
            GameObject.Find("GameMaster").SendMessage("LoadScene", "Lose");
        }
        else
        {
            int scorePoints = PlayerPrefs.GetInt(user + "CurrentScore");
            if (scorePoints >= 20)
            {
                // Resetting the score on victory lets the next game start from 0.
                PlayerPrefs.SetInt(user + "CurrentScore", 0);
                GameObject.Find("GameMaster").SendMessage("LoadScene", "Victory");
            }
            else
            {
                GameObject.Find("GameMaster").SendMessage("LoadScene", "VidaWheel");
            }
        }
    }

    public void CheckAnswer()
    {
        // Stopping the AudioSource cuts off a warning sound that may still be playing.
        gameObject.GetComponent<AudioSource>().Stop();
        timeSwitch = false;
        timerText.gameObject.SetActive(false);

        if (answer == rightAnswer)
        {
            gameObject.SendMessage("PlayWinSound");
            // Example: score 10 with two hints used gives 10 + 4 - 2 = 12, and finalScoreText
            // shows "2".
            score = score + 4 - helpPressCount;
            // Shows the base 4 whatever the hints; the breakdown is in scoreResultText "+4",
            // helpScoreText "-n" and finalScoreText.
            ResultScoreText.text = "4";
            mainScreen.SetActive(false);
            resultScreen.SetActive(true);
            StopTime();
            rightAnswerText.SetActive(true);
            helpScoreText.text = "-" + helpPressCount;
            scoreResultText.text = "+4";
            finalScoreText.text = (4 - helpPressCount).ToString();
            PlayerPrefs.SetInt(user + "CurrentScore", score);
        }
        else
        {
            // A wrong answer does not write the score, so the stored score stays as it was and
            // only Hearts drops by one.
            gameObject.SendMessage("PlayLoseSound");
            labels.SetActive(false);
            mainScreen.SetActive(false);
            resultScreen.SetActive(true);
            StopTime();
            wrongAnswerText.SetActive(true);
            ResultScoreText.text = "0";
            PlayerPrefs.SetInt("Hearts", (PlayerPrefs.GetInt("Hearts") - 1));
        }
    }
    /// <summary>
    /// Ends the round with the same penalty as a wrong answer, but shows the time-up text and
    /// leaves the score untouched; timeLeft keeps falling, so the cleared soundSwitch is what keeps
    /// Update from calling this again.
    /// </summary>
    public void TimeUp()
    {
        gameObject.SendMessage("PlayLoseSound");
        soundSwitch = false;
        labels.SetActive(false);
        timerText.gameObject.SetActive(false);
        mainScreen.SetActive(false);
        resultScreen.SetActive(true);
        StopTime();
        timeUpText.SetActive(true);
        ResultScoreText.text = "0";
        PlayerPrefs.SetInt("Hearts", (PlayerPrefs.GetInt("Hearts") - 1));
    }
}
