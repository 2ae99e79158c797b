/*
 * Routes main-menu clicks by GameObject name and keeps the music toggle in step with the saved
 * MusicStatus, where 1 means muted and 0 or unset means sound on. Play swaps the main menu for the
 * level-selection prefab, and two buttons open external links.
 */
using UnityEngine;

public class MainMenuListener : MonoBehaviour
{
    void Awake()
    {
        // Only the music button sets the volume. It resets the global volume to 1 first, so sound
        // plays unless the saved status is 1.
        if (gameObject.name == "MusicButton")
        {
            AudioListener.volume = 1;
            if (PlayerPrefs.GetInt("MusicStatus", 0) == 1)
            {
                CheckForSound();
            }
        }

    }
	
	void Update () 
    {
	}

    void OnClick()
    {    
        switch (gameObject.name)
        {     
            case "PlayButton":
                Destroy(GameObject.FindGameObjectWithTag("MainMenu").gameObject);
             
                Instantiate(Resources.Load("Menu/LevelSelection"));
                break;
            case "RateUsButton":
                Application.OpenURL("market://details?id=com.example.asphalt.car.stunts3d");
                break;
            case "MoreAppsButton":
                Application.OpenURL("market://search?q=pub:Example+Publisher");
                break;
            case "MusicButton":
              
                ChangeSoundStatus();
                break;

        }
    }

    /// <summary>
    /// Applies the muted look without changing MusicStatus. The sprite name goes on the child
    /// UISprite and on all three UIImageButton states, so hover and press keep the same icon.
    /// </summary>
    void CheckForSound()
    {
        AudioListener.volume = 0;
        gameObject.GetComponentInChildren<UISprite>().spriteName = "musicoff";

        gameObject.GetComponent<UIImageButton>().normalSprite = "musicoff";
        gameObject.GetComponent<UIImageButton>().hoverSprite = "musicoff";
        gameObject.GetComponent<UIImageButton>().pressedSprite = "musicoff";
    }

    /// <summary>
    /// The saved status, not the current volume, decides the direction: 1 turns sound on and saves
    /// 0, and any other value mutes and saves 1.
    /// </summary>
    void ChangeSoundStatus()
    {
        if (PlayerPrefs.GetInt("MusicStatus", 0) == 1)
        {
            AudioListener.volume = 1;     
            gameObject.GetComponentInChildren<UISprite>().spriteName = "musicon";
             

            gameObject.GetComponent<UIImageButton>().normalSprite = "musicon";
            gameObject.GetComponent<UIImageButton>().hoverSprite = "musicon";
            gameObject.GetComponent<UIImageButton>().pressedSprite = "musicon";

            PlayerPrefs.SetInt("MusicStatus", 0);
        }
        else
        {
            AudioListener.volume = 0;
            gameObject.GetComponentInChildren<UISprite>().spriteName = "musicoff";

            gameObject.GetComponent<UIImageButton>().normalSprite = "musicoff";
            gameObject.GetComponent<UIImageButton>().hoverSprite = "musicoff";
            gameObject.GetComponent<UIImageButton>().pressedSprite = "musicoff";

            PlayerPrefs.SetInt("MusicStatus", 1);
        }
    }

}
