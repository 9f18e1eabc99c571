/*
 * Gives a UI button pressed-state feedback: PointerDown swaps in the down sprite and moves the
 * label to a marker, and PointerUp restores both and then sends ConfirmVerse with false to the
 * GameMaster object.
 */
using UnityEngine;

public class ButtonOk4 : MonoBehaviour
{
	public Sprite downSprite;
	public Sprite upSprite;
	public GameObject texts;
	public GameObject pressedPosition;
	private Vector3 unpressedPosition;
	
	void Start(){
		// Saved once at Start, so that PointerUp can return the label to this position after
		// PointerDown has moved it.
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
		GameObject.Find("GameMaster").SendMessage("ConfirmVerse", false);
	}
}
