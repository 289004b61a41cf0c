/*
 * Treats a new touch that raycasts onto this object's collider as a press. A press vibrates, plays
 * any animation, starts sign-in if the player is not logged in, and opens the achievements or
 * leaderboard UI.
 */
using UnityEngine;

public class ButtonGooglePlayServices : MonoBehaviour {
	public enum PlayServicesButton{
		SHOW_ACHIEVEMENTS,
		SHOW_LEADERBOARD,
		SHOW_IN_STORE
	}
	public PlayServicesButton type;

	int touchCount;

	void Update(){
		// Only a rise in touch count is a new press, and the last touch is the one tested; drops
		// just update the stored count so later presses register.
		if(Input.touchCount > touchCount){
			RaycastHit rch;
			Vector2 pos = Input.touches[Input.touches.Length-1].position;
			if(Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(pos.x,pos.y,0)),out rch))
			{
				if(rch.collider == this.collider)
					Pressed();
			}
			touchCount = Input.touchCount;
		}	else if(Input.touchCount < touchCount){
			touchCount = Input.touchCount;
		}
	}

	void Pressed(){
		Handheld.Vibrate();
		if(animation != null)
			animation.Play();
		if(User.isLogged == 0){
			Social.localUser.Authenticate((bool success) => {
				if(success){
					User.isLogged = 1;
				}
			});
		}
		switch(type){
		case PlayServicesButton.SHOW_ACHIEVEMENTS:{
			Social.ShowAchievementsUI();
			break;}
		case PlayServicesButton.SHOW_LEADERBOARD:{
			Social.ShowLeaderboardUI();
			break;}
		case PlayServicesButton.SHOW_IN_STORE:{
			break;}
		}
	}
}
