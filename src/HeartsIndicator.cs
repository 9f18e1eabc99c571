/*
 * Shows the saved heart count as up to three heart objects, reading Hearts from PlayerPrefs once
 * in Awake.
 */
using UnityEngine;

public class HeartsIndicator : MonoBehaviour
{
    [SerializeField] private GameObject Heart1;
    [SerializeField] private GameObject Heart2;
    [SerializeField] private GameObject Heart3;
	private int numberOfHearts;

    void Awake()
    {
		numberOfHearts = PlayerPrefs.GetInt("Hearts");
        checkHearts();
    }

    /// <summary>
    /// Only counts from 1 to 3 change anything; 0, a missing key or any other value leaves all
    /// three hearts as they were set in the scene.
    /// </summary>
    void checkHearts()
    {
        if (numberOfHearts == 3)
        {
            Heart1.SetActive(true);
            Heart2.SetActive(true);
            Heart3.SetActive(true);
        }
        if (numberOfHearts == 2)
        {
            Heart1.SetActive(true);
            Heart2.SetActive(true);
            Heart3.SetActive(false);
        }
        if (numberOfHearts == 1)
        {
            Heart1.SetActive(true);
            Heart2.SetActive(false);
            Heart3.SetActive(false);
        }
    }
}
