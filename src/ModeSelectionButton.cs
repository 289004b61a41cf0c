/*
 * A click plays the sound and animation, then loads the menu scene if no menu is linked; otherwise
 * it sets GameMode.mode and notifies the menu. Hover plays the Boton clip forward or backward.
 */
using UnityEngine;

public class ModeSelectionButton : MonoBehaviour {

	public GameMode.Modes mode;
	public LevelSelectionMenu menu;
	public Animation anim;
	public AudioSource aS;

	void OnMouseUp(){
		aS.Play();
		anim.Play();
		if(menu == null){
			Application.LoadLevel(Levels.MENU);
			return;
		}
		GameMode.mode = mode;
		menu.ModeSelected(mode);
	}

	void OnMouseEnter(){
		if(anim != null){
			Debug.Log(this.gameObject.name);
			anim["Boton"].speed = 1;
			anim.Play();
		}
	}
	
	void OnMouseExit(){
		if(anim != null){
			anim["Boton"].speed = -1;
			anim.Play();
		}
	}

}
