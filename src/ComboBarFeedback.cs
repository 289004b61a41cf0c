/*
 * Draws a texture bar whose width shrinks from full screen width to zero as comboTimer runs up to
 * comboTime.
 */
using UnityEngine;

public class ComboBarFeedback : MonoBehaviour {

	public ManagerCajas managerCajas;
	private GameMode gameMode;

	public Rect rect;
	public Texture texture;

	void Start(){
		gameMode = managerCajas.gameMode;
	}

	void OnGUI(){
		rect.width = (gameMode.comboTime - gameMode.comboTimer)/gameMode.comboTime * Screen.width;
		Debug.Log(Screen.width);
		GUI.DrawTexture(rect,texture,ScaleMode.ScaleAndCrop);
	}
}
