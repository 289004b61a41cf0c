using UnityEngine;

/// <summary>
/// Scene 0. When "Touches" is -1 (Options > Reset touch count) it counts the most fingers held at once and stores
/// that count when they all lift; otherwise it goes straight on to the menu.
/// </summary>
public class TouchDetection : MonoBehaviour {

	int maxTouch;

	void Start(){
		if(PlayerPrefs.GetInt("Touches",11) != -1){
			Application.LoadLevel(Levels.MENU);
		}
	}

	void Update(){
		// Like ManagerCajas, the gesture is judged on the first frame with no touches.
		if(Input.touchCount == 0 && maxTouch > 0){
			PlayerPrefs.SetInt("Touches",maxTouch);
			Application.LoadLevel(Levels.MENU);
		}
		if(Input.touchCount > maxTouch){
			maxTouch = Input.touchCount;
		}
	}
}
