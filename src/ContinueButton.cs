/*
 * Uses the same press feedback as the other buttons, but on release it picks the next scene from
 * saved data. No hearts left leads to Lose, a score of 20 or more resets the score and leads to
 * CaminoVictory, and any other case leads to CaminoWheel.
 */
using UnityEngine;

public class ContinueButton : MonoBehaviour
{
	public Sprite downSprite;
	public Sprite upSprite;
	public GameObject texts;
	public GameObject pressedPosition;
	private Vector3 unpressedPosition;
	
	void Start(){
		unpressedPosition = texts.transform.position;
	}
	
	public void PointerDown()
	{
		GameObject.Find("GameMaster").SendMessage("PlayButtonInPressSound");
		this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = downSprite;
		texts.transform.position = pressedPosition.transform.position;
	}

	public void PointerUp()
	{
		GameObject.Find("GameMaster").SendMessage("PlayButtonOutPressSound");
		this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = upSprite;
		texts.transform.position = unpressedPosition;

        // PlayerPrefs.GetInt returns 0 for a missing key, so a game with no saved hearts goes to
        // Lose.
        int heartsFromMemory = PlayerPrefs.GetInt("Hearts");
		if(heartsFromMemory <= 0){
			GameObject.Find("GameMaster").SendMessage("LoadScene", "Lose");
		}
        else
        {
            string userKey = PlayerPrefs.GetString("currentUser");
            // Scores are stored per user, under the current user string followed by CurrentScore.
            int scoreFromMemory = PlayerPrefs.GetInt(userKey + "CurrentScore");
            
            if(scoreFromMemory >= 20)
            {
                // Cleared before the scene change, so a saved 23 becomes 0 and the next read of
                // this key starts from zero.
                PlayerPrefs.SetInt(userKey + "CurrentScore", 0);
                GameObject.Find("GameMaster").SendMessage("LoadScene", "CaminoVictory");
            }
            else
            {
                GameObject.Find("GameMaster").SendMessage("LoadScene", "CaminoWheel");
            }
		}
	}
}
