/*
 * Sets and saves the current level's stars when a result menu starts. The clear menu scores the
 * level from a time ratio and shows that many stars. Any other menu resets the score to 0 and
 * hides one fail description chosen by Constants.gameOverReason.
 */
using UnityEngine;

public class RatingManager : MonoBehaviour
{
    public GameObject[] stars; 

    private float finishTimePercentage;

    private int currentLevel;
  
	void Start ()
	{
        // CurrentLevel counts from 1, so level 4 maps to index 3 of starsPerLevel and
        // timePerLevel.
        currentLevel = PlayerPrefs.GetInt("CurrentLevel", 0) - 1;

        if (gameObject.name.Contains("LevelClearMenu"))
	    {            
            // The ratio is expressed as a percentage, and 55 gives 2 stars. Above 60 earns 3,
            // above 50 earns 2, and anything lower earns 1, so a cleared level never scores 0.
            finishTimePercentage = (Constants.GameStartTime / Constants.timePerLevel[PlayerPrefs.GetInt("CurrentLevel", 0) - 1]) * 100;

            if (finishTimePercentage > 60)
            {
                Constants.starsPerLevel[currentLevel] = 3;
            }
            else if (finishTimePercentage > 50)
            {
                Constants.starsPerLevel[currentLevel] = 2;
            }
            else if (finishTimePercentage > 40)
            {
                Constants.starsPerLevel[currentLevel] = 1;
            }
            else
            {
                Constants.starsPerLevel[currentLevel] = 1;
            }

            if (Constants.starsPerLevel[currentLevel] > 0)
                stars[0].gameObject.SetActive(true);
            if (Constants.starsPerLevel[currentLevel] > 1)
                stars[1].gameObject.SetActive(true);
            if (Constants.starsPerLevel[currentLevel] > 2)
                stars[2].gameObject.SetActive(true);

	    }
	    else
	    {
            Constants.starsPerLevel[currentLevel] = 0;

	        if (Constants.gameOverReason == 1)
	        {
	            GameObject.FindGameObjectWithTag("FailDesc2").SetActive(false);	           
	        }
	        else if (Constants.gameOverReason == 2)
	        {
                GameObject.FindGameObjectWithTag("FailDesc1").SetActive(false);
	        }
	    }

        MyPlayerPrefs.SaveIntArray("starsPerLevel", Constants.starsPerLevel);
	}		
}
