/*
 * A timed question answered in four steps, in order: testament, book, chapter and verse, each
 * picked from a Dropdown. Each Confirm step either checks the chosen value against the value set
 * in the inspector or, with help set, skips the check for no point. A right answer earns +1 and
 * shows the next step, and a wrong one ends the round at once through AnswerIs(false). AnswerIs
 * adds the points for the round to the saved score, or on a wrong answer scores nothing and takes
 * a heart. The timer, the warnings and NextLevel's scene routing work as on the promise screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class VidaSabiasQueJesus : MonoBehaviour
{
    [SerializeField] private float timeLeft;
    /// <summary>
    /// These four values are compared with Dropdown.value, the zero-based index of the chosen
    /// option.
    /// </summary>
    [SerializeField] private int rightTestamentAnswer;
    [SerializeField] private int rightbookAnswer;
    [SerializeField] private int rightChapterAnswer;
    [SerializeField] private int rightVerseAnswer;

    [SerializeField] private Text userText;
    [SerializeField] private Text scoreText;
    [SerializeField] private Text timerText;
    [SerializeField] private Text finalScoreText;
    [SerializeField] private Text testamentResultScoreText;
    [SerializeField] private Text bookResultScoreText;
    [SerializeField] private Text chapterResultScoreText;
    [SerializeField] private Text verseResultScoreText;
    [SerializeField] private GameObject testamentGuideText;
    [SerializeField] private GameObject bookGuideText;
    [SerializeField] private GameObject chapterGuideText;
    [SerializeField] private GameObject mainScreen;
    [SerializeField] private GameObject resultScreen;
    [SerializeField] private GameObject rightAnswerText;
    [SerializeField] private GameObject wrongAnswerText;
    [SerializeField] private GameObject timeUpText;
    [SerializeField] private GameObject testamentDropDown;
    [SerializeField] private GameObject dropdownBooks;
    [SerializeField] private GameObject chapter;
    [SerializeField] private GameObject verse;
    /// <summary>
    /// chapAns and verAns hold the Dropdowns read for chapter and verse; chapter and verse are the
    /// panels that are shown and hidden.
    /// </summary>
    [SerializeField] private GameObject chapAns;
    [SerializeField] private GameObject verAns;
    [SerializeField] private GameObject buttonOK1;
    [SerializeField] private GameObject buttonOK2;
    [SerializeField] private GameObject buttonOK3;
    [SerializeField] private GameObject buttonOK4;
    [SerializeField] private GameObject buttonHelp1;
    [SerializeField] private GameObject buttonHelp2;
    [SerializeField] private GameObject buttonHelp3;
    [SerializeField] private GameObject buttonHelp4;
    [SerializeField] private AudioClip beep;
    [SerializeField] private AudioClip tictac;
    [SerializeField] private GameObject Labels;
    private int score;
    private string user;
    /// <summary>
    /// Points earned this round, from 0 to 4: one for each step answered right without help.
    /// </summary>
    private int rightCount = 0;
    private int helpCount = 0;
    private bool soundSwitch = true;
    private bool timeSwitch = true;

    void Awake()
    {
        user = PlayerPrefs.GetString("currentUser");
        string userName = PlayerPrefs.GetString(user + "Name");
        score = PlayerPrefs.GetInt(user + "CurrentScore");
        scoreText.text = "SCORE " + score.ToString() + "/20";
        userText.text = userName;
    }
    void Start()
    {
        // Overwrites any value set in the inspector.
        timeLeft = 90.0f;
        StartTime();
    }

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
        // As on the promise screen, rounding makes each threshold match for about a second, and
        // soundSwitch plays each warning once and lets TimeUp run once after the 5-second reset.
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
        if (timeLeft < 0.0f && soundSwitch == true)
        {
            TimeUp();
        }
    }

    /// <summary>
    /// Sets rightCount to 1 rather than adding to it, because this is the first step; the later
    /// steps add one each.
    /// </summary>
    public void ConfirmTestament(bool help)
    {
        int testamentAns = testamentDropDown.GetComponentInChildren<Dropdown>().value;

        // help true skips the check: the step scores "0" but still shows its guide text and moves
        // on to the next step.
        if (help == false)
        {
            if (testamentAns == rightTestamentAnswer)
            {
                rightCount = 1;
                testamentResultScoreText.text = "+1";
                testamentGuideText.SetActive(true);
                testamentDropDown.SetActive(false);
                dropdownBooks.SetActive(true);
                buttonOK1.SetActive(false);
                buttonOK2.SetActive(true);
                buttonHelp1.SetActive(false);
                buttonHelp2.SetActive(true);

            }
            else
            {
                AnswerIs(false);
            }
        }
        else
        {
            // helpCount goes up, but no point is earned.
            helpCount = helpCount + 1;
            testamentResultScoreText.text = "0";
            testamentGuideText.SetActive(true);
            testamentDropDown.SetActive(false);
            dropdownBooks.SetActive(true);
            buttonOK1.SetActive(false);
            buttonOK2.SetActive(true);
            buttonHelp1.SetActive(false);
            buttonHelp2.SetActive(true);
        }
    }

    public void ConfirmBook(bool help)
    {
        int bookAns = dropdownBooks.GetComponentInChildren<Dropdown>().value;

        // Same pattern as ConfirmTestament: a right answer shows the chapter step, a wrong one
        // ends the round, and help moves on for no point.
        if (help == false)
        {

            if (bookAns == rightbookAnswer)
            {
                bookResultScoreText.text = "+1";
                rightCount = rightCount + 1;
                bookGuideText.SetActive(true);
                dropdownBooks.SetActive(false);
                chapter.SetActive(true);
                buttonOK2.SetActive(false);
                buttonOK3.SetActive(true);
                buttonHelp2.SetActive(false);
                buttonHelp3.SetActive(true);

            }
            else
            {
                AnswerIs(false);
            }
        }
        else
        {
            helpCount = helpCount + 1;
            bookResultScoreText.text = "0";
            bookGuideText.SetActive(true);
            dropdownBooks.SetActive(false);
            chapter.SetActive(true);
            buttonOK2.SetActive(false);
            buttonOK3.SetActive(true);
            buttonHelp2.SetActive(false);
            buttonHelp3.SetActive(true);
        }
    }

    public void ConfirmChapter(bool help)
    {
        // Reads the separate chapAns object, not the `chapter` panel that is shown and hidden
        // below.
        int chapterAns = chapAns.GetComponentInChildren<Dropdown>().value;

        if (help == false)
        {
            if (chapterAns == rightChapterAnswer)
            {
                chapterResultScoreText.text = "+1";
                rightCount = rightCount + 1;
                chapterGuideText.SetActive(true);
                chapter.SetActive(false);
                verse.SetActive(true);
                buttonOK3.SetActive(false);
                buttonOK4.SetActive(true);
                buttonHelp3.SetActive(false);
                buttonHelp4.SetActive(true);
            }
            else
            {
                AnswerIs(false);
            }
        }
        else
        {
            helpCount = helpCount + 1;
            chapterResultScoreText.text = "0";
            chapterGuideText.SetActive(true);
            chapter.SetActive(false);
            verse.SetActive(true);
            buttonOK3.SetActive(false);
            buttonOK4.SetActive(true);
            buttonHelp3.SetActive(false);
            buttonHelp4.SetActive(true);
        }
    }

    /// <summary>
    /// As the last step, both a right answer and help end the round with AnswerIs(true); only a
    /// wrong pick gives the losing screen.
    /// </summary>
    public void ConfirmVerse(bool help)
    {
        int verseAns = verAns.GetComponentInChildren<Dropdown>().value;

        if (help == false)
        {
            if (verseAns == rightVerseAnswer)
            {
                verseResultScoreText.text = "+1";
                rightCount = rightCount + 1;
                AnswerIs(true);
            }
            else
            {
                AnswerIs(false);
            }
        }
        else
        {
            helpCount = helpCount + 1;
            verseResultScoreText.text = "0";
            AnswerIs(true);
        }
    }

    /// <summary>
    /// Shows the result screen and saves the score. Example: testament and book right, chapter
    /// helped, verse right gives rightCount 3, so score 12 becomes 15. A wrong answer at any step
    /// clears the step labels, sets rightCount to 0 and takes one heart, so the saved score stays
    /// the same.
    /// </summary>
    public void AnswerIs(bool rightAnswer)
    {
        // Stops any warning sound still playing, and freezing timeSwitch stops the countdown on
        // the result screen.
        gameObject.GetComponent<AudioSource>().Stop();
        buttonHelp4.SetActive(false);
        timeSwitch = false;
        timerText.gameObject.SetActive(false);
        mainScreen.SetActive(false);
        resultScreen.SetActive(true);

        if (rightAnswer == true)
        {
            rightAnswerText.SetActive(true);
            SendMessage("PlayWinSound");
        }
        else
        {
            SendMessage("PlayLoseSound");
            wrongAnswerText.SetActive(true);
            Labels.SetActive(false);
            testamentResultScoreText.text = string.Empty;
            bookResultScoreText.text = string.Empty;
            chapterResultScoreText.text = string.Empty;
            verseResultScoreText.text = string.Empty;
            rightCount = 0;
            PlayerPrefs.SetInt("Hearts", (PlayerPrefs.GetInt("Hearts") - 1));
        }
        // Runs for both outcomes, so the score is always written back, even when nothing is added.
        score = score + rightCount;
        finalScoreText.text = rightCount.ToString();
        PlayerPrefs.SetInt(user + "CurrentScore", score);
    }

    /// <summary>
    /// Ends the round like a wrong answer, but with the time-up text; clearing soundSwitch stops
    /// Update from calling this again as timeLeft keeps falling.
    /// </summary>
    public void TimeUp()
    {
        timeSwitch = false;
        buttonHelp4.SetActive(false);
        timerText.gameObject.SetActive(false);
        mainScreen.SetActive(false);
        resultScreen.SetActive(true);
        SendMessage("PlayLoseSound");
        soundSwitch = false;
        timeUpText.SetActive(true);
        Labels.SetActive(false);
        testamentResultScoreText.text = string.Empty;
        bookResultScoreText.text = string.Empty;
        chapterResultScoreText.text = string.Empty;
        verseResultScoreText.text = string.Empty;
        rightCount = 0;
        score = score + rightCount;
        finalScoreText.text = rightCount.ToString();
        PlayerPrefs.SetInt(user + "CurrentScore", score);
        PlayerPrefs.SetInt("Hearts", (PlayerPrefs.GetInt("Hearts") - 1));
    }

    /// <summary>
    /// Reads the hearts and score that AnswerIs or TimeUp has just saved: with no hearts left it
    /// loads Lose, at 20 or more it loads Victory after resetting the score to 0, and otherwise it
    /// returns to VidaWheel.
    /// </summary>
    public void NextLevel()
    {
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
                PlayerPrefs.SetInt(user + "CurrentScore", 0);
                GameObject.Find("GameMaster").SendMessage("LoadScene", "Victory");
            }
            else
            {
                GameObject.Find("GameMaster").SendMessage("LoadScene", "VidaWheel");
            }
        }
    }
}
