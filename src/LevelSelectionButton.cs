/*
 * Hovering scales this level cube to double size over 0.3 s and shows its highscore through the
 * menu.
 */
using UnityEngine;

public class LevelSelectionButton : MonoBehaviour {
	public int level;
	public LevelSelectionMenu menu;
	
	void OnMouseEnter(){
		iTween.ScaleTo(this.gameObject,Vector3.one*2,0.3f);

		menu.ShowScore(level);
	}

	void OnMouseExit(){
		iTween.ScaleTo(this.gameObject,Vector3.one,0.3f);
	}
}
