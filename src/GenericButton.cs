/*
 * A reusable form of the press-feedback button whose release action is set in the Inspector: after
 * restoring the sprite and the label, PointerUp sends the serialized method name to the GameMaster
 * object.
 */
using UnityEngine;

public class GenericButton : MonoBehaviour
{
	/// <summary>
	/// The GameMaster method name, called without an argument on every release.
	/// </summary>
	[SerializeField] private string method;
	[SerializeField] private Sprite downSprite;
	[SerializeField] private Sprite upSprite;
	[SerializeField] private GameObject texts;
	[SerializeField] private GameObject pressedPosition;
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
		GameObject.Find("GameMaster").SendMessage(method);
    }
}
