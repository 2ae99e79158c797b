/*
 * Handles clicks on HUD buttons by the clicked object's name, either pausing the game and spawning
 * the pause menu or messaging the main camera object to change view.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Tapjoy;

public class HudMenuListener : MonoBehaviour {

	private Camera FrontCamera;
	private Camera MainCamera;

	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnClick() {
		switch(gameObject.name) {
			case "PauseButton":
				// Pause is ignored while already paused, after game over or once parking is
				// complete.
				if(!Constants.isGamePause && !Constants.isGameOver && !Constants.isParkingComplete) {
					PauseGame();
					if(Application.platform == RuntimePlatform.Android) {
						GameObject.FindGameObjectWithTag("AdsManager").SendMessage("ShowInterstitial");	
					}
				}
				break;				

			case "CameraButton":
				GameObject.FindGameObjectWithTag("MainCamera").gameObject.SendMessage("ChangeCamera");
				break;
			
			default:
				break;
				
		}
	}

	void PauseGame() {
		Constants.isGamePause = true;
		// A time scale of zero stops time-scaled movement and physics until something resets it.
		Time.timeScale = 0;
		Instantiate(Resources.Load("Menu/PauseMenu"));
	}
}
