/*
 * Prepares the level-selection screen from saved progress. It derives Constants.scenetoload from
 * the saved CurrentLevel and loads Constants.starsPerLevel through MyPlayerPrefs. It then walks
 * lockArray to open each unlocked button and show its earned stars.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public GameObject[] lockArray; 

	void Start ()
	{

        Constants.selectedLevel = PlayerPrefs.GetInt("CurrentLevel", 0);
	    // Levels cycle through three scenes, so level n uses scene ((n-1) mod 3)+1. Level 11 gives
	    // scene 2, level 12 gives scene 3, and a saved 0 falls to scene 1.
	    if (Constants.selectedLevel == 2 || Constants.selectedLevel == 5 || Constants.selectedLevel == 8 ||
	        Constants.selectedLevel == 11 || Constants.selectedLevel == 14)
	    {
	        Constants.scenetoload = 2;
	    }
        else if(Constants.selectedLevel == 3 || Constants.selectedLevel == 6 || Constants.selectedLevel == 9 ||
	        Constants.selectedLevel == 12 || Constants.selectedLevel == 15)
        {
            Constants.scenetoload = 3;
        }
	    else
	    {
            Constants.scenetoload = 1;
	    }

        Constants.starsPerLevel = MyPlayerPrefs.GetIntArray("starsPerLevel", Constants.starsPerLevel);

        // Clamping at 14 keeps the loop within indices 0 to 14, so lockArray and starsPerLevel
        // need at least fifteen entries.
        if (PlayerPrefs.GetInt("UnlockedLevels", 0) > 14)
            PlayerPrefs.SetInt("UnlockedLevels", 14);

        // Index i is level i+1, so UnlockedLevels 3 opens four buttons. Child 0 is hidden and
        // children 1 to 3 are shown. Children 4 to 6 show one per earned star, and child 7 marks
        // the current level.
        for (int i = 0; i <= PlayerPrefs.GetInt("UnlockedLevels", 0); i++)
	    {
            lockArray[i].transform.GetChild(0).gameObject.SetActive(false);
            lockArray[i].transform.GetChild(1).gameObject.SetActive(true);
            lockArray[i].transform.GetChild(2).gameObject.SetActive(true);
            lockArray[i].transform.GetChild(3).gameObject.SetActive(true);

            if (Constants.starsPerLevel[i] > 0)
                lockArray[i].transform.GetChild(4).gameObject.SetActive(true);
            if (Constants.starsPerLevel[i] > 1)
                lockArray[i].transform.GetChild(5).gameObject.SetActive(true);
            if (Constants.starsPerLevel[i] > 2)
                lockArray[i].transform.GetChild(6).gameObject.SetActive(true);

            if (i+1 == PlayerPrefs.GetInt("CurrentLevel", 0))
                lockArray[i].transform.GetChild(7).gameObject.SetActive(true);         
	    }

	}
	
	void Update () 
    {
	 

	}
}
