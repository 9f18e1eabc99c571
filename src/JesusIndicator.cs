/*
 * Activates four objects as the current user's saved score grows, checking the score once in
 * Awake.
 */
using UnityEngine;

public class JesusIndicator : MonoBehaviour
{
    [SerializeField] private GameObject j;
    [SerializeField] private GameObject e;
    [SerializeField] private GameObject s;
    [SerializeField] private GameObject u;
	private int score;
	private string user;

    void Awake()
    {
        user = PlayerPrefs.GetString("currentUser");
        score = PlayerPrefs.GetInt(user + "CurrentScore");
        checkJesus();
    }

    /// <summary>
    /// Thresholds rise in steps of 4 and add up, so a score of 9 activates j and e only; nothing is
    /// ever deactivated here.
    /// </summary>
    void checkJesus()
    {
        if(score >= 4)
        {
            j.SetActive(true);
        }
        if(score >= 8)
        {
            e.SetActive(true);
        }
        if(score >= 12)
        {
            s.SetActive(true);
        }
        if(score >= 16)
        {
            u.SetActive(true);
        }
    }
}
