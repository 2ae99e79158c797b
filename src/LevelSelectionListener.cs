/*
 * Handles one level-selection button, whose GameObject name sets its role: a level number from 1
 * to 15, BackButton or NextButton. At start, every instance reads the saved CurrentLevel. The
 * matching button moves the shared highlighter and, past level 3, scrolls its panel onto itself.
 * Clicking an unlocked level stores it in PlayerPrefs and Constants and moves the highlighter.
 * Back and Next replace the whole selection screen with the main menu or the loading prefab.
 */
using UnityEngine;

public class LevelSelectionListener : MonoBehaviour
{
    /// <summary>
    /// Found by the selectedlevel tag in Start, so every button instance moves the same
    /// highlighter.
    /// </summary>
    private Transform levelHighLighter;

    private bool zoomIn = true; 

	void Start ()
	{
	    levelHighLighter = GameObject.FindGameObjectWithTag("selectedlevel").transform;
         
          Constants.selectedLevel = PlayerPrefs.GetInt("CurrentLevel",0);
         
        // A saved 0 means no level was chosen yet. Level 1 becomes the default and is written
        // back, so later reads of CurrentLevel, such as RatingManager's index, see 1.
        if (Constants.selectedLevel == 0)
        {
            Constants.selectedLevel = 1;          
            PlayerPrefs.SetInt("CurrentLevel",1);
        }  

	    // Names are compared as text, so only the button named like the selected level, such as
	    // "7", moves the highlighter. Back and Next never match.
	    if (gameObject.name == "" + Constants.selectedLevel)
	    {
	          // For levels 1 to 3 the panel is left where it is. For later levels the enclosing
	          // panel is sprung toward this button.
	          if (Constants.selectedLevel > 3)
	          {
	            UIPanel pan = NGUITools.FindInParents<UIPanel>(gameObject);
	            UIScrollView panView = pan.GetComponent<UIScrollView>();
	            // Negating the button's position in the panel's local space gives the offset that
	            // brings the button to the panel origin. Axes the scroll view cannot move keep
	            // their current value, and 6f is the spring strength.
	            Vector3 pos = -pan.cachedTransform.InverseTransformPoint(transform.position);
	            if (!panView.canMoveHorizontally) pos.x = pan.cachedTransform.localPosition.x;
	            if (!panView.canMoveVertically) pos.y = pan.cachedTransform.localPosition.y;
	            SpringPanel.Begin(pan.cachedGameObject, pos, 6f);
	          }
	        levelHighLighter.position = transform.position;
	    }   	  
	    
	}
	
	void FixedUpdate () 
    {
	}

    /// <summary>
    /// Every level case follows one rule: button n responds when UnlockedLevels + 2 &gt; n, that is
    /// when n &lt;= UnlockedLevels + 1, which matches the buttons LevelManager opens. With
    /// UnlockedLevels 3, levels 1 to 4 respond and a click on 5 does nothing. A locked click
    /// changes nothing.
    /// </summary>
    void OnClick()
    {
        switch (gameObject.name)
        {     
            
            // Scenes follow the same cycle LevelManager derives at start. Levels 1, 4, 7, 10 and
            // 13 use scene 1, levels 2, 5, 8, 11 and 14 use scene 2, and levels 3, 6, 9, 12 and 15
            // use scene 3. Both places must agree when levels change.
            case "1":
                // With nothing unlocked the saved count is 0, and 0 + 2 > 1 still holds, so level
                // 1 is selectable from the start.
                if (PlayerPrefs.GetInt("UnlockedLevels",0) + 2 > 1)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 1);
                    // Parsing the name yields the case label, so this is the same number written
                    // to PlayerPrefs.
                    Constants.selectedLevel = int.Parse(gameObject.name);
                    Constants.scenetoload = 1;
                    levelHighLighter.position = transform.position;
                }
                                               
                break;
            case "2":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 2)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 2);
                    Constants.selectedLevel = int.Parse(gameObject.name);
                    Constants.scenetoload = 2;
                    levelHighLighter.position = transform.position;
                }
                break;
            case "3":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 3)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 3);
                    Constants.selectedLevel = int.Parse(gameObject.name);
                    Constants.scenetoload = 3;
                    levelHighLighter.position = transform.position;
                }
                break; 
            case "4":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 4)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 4);
                    Constants.selectedLevel = int.Parse(gameObject.name);
                    Constants.scenetoload = 1;
                    levelHighLighter.position = transform.position;
                }
                                               
                break;
            case "5":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 5)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 5);
                    Constants.selectedLevel = int.Parse(gameObject.name);
                    Constants.scenetoload = 2;
                    levelHighLighter.position = transform.position;
                }
                break;
            case "6":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 6)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 6);
                    Constants.selectedLevel = int.Parse(gameObject.name);
                    Constants.scenetoload = 3;
                    levelHighLighter.position = transform.position;
                }
                break; 
            case "7":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 7)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 7);
                    Constants.selectedLevel = int.Parse(gameObject.name);
                    Constants.scenetoload = 1;
                    levelHighLighter.position = transform.position;
                }
                                               
                break;
            case "8":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 8)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 8);
                    Constants.selectedLevel = int.Parse(gameObject.name);
                    Constants.scenetoload = 2;
                    levelHighLighter.position = transform.position;
                }
                break;
            case "9":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 9)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 9);
                    Constants.selectedLevel = int.Parse(gameObject.name);
                    Constants.scenetoload = 3;
                    levelHighLighter.position = transform.position;
                }
                break;
            case "10":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 10)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 10);
                    Constants.selectedLevel = int.Parse(gameObject.name);
                    Constants.scenetoload = 1;
                    levelHighLighter.position = transform.position;
                }
                                               
                break;
            case "11":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 11)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 11);
                    Constants.selectedLevel = int.Parse(gameObject.name);
                    Constants.scenetoload = 2;
                    levelHighLighter.position = transform.position;
                }
                break;
            case "12":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 12)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 12);
                    Constants.selectedLevel = int.Parse(gameObject.name);
                    Constants.scenetoload = 3;
                    levelHighLighter.position = transform.position;
                }
                break; 
            case "13":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 13)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 13);
                    Constants.selectedLevel = int.Parse(gameObject.name);
                    Constants.scenetoload = 1;
                    levelHighLighter.position = transform.position;
                }
                                               
                break;
            case "14":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 14)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 14);
                    Constants.selectedLevel = int.Parse(gameObject.name);
                    Constants.scenetoload = 2;
                    levelHighLighter.position = transform.position;
                }
                break;
            case "15":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 15)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 15);
                    Constants.selectedLevel = int.Parse(gameObject.name);
                    Constants.scenetoload = 3;
                    levelHighLighter.position = transform.position;
                }
                break;

            // Back and Next skip the unlock check and respond at any time.
            case "BackButton":
                InitializeMenu();                
                break;
            case "NextButton":
                InitializeMission();
                break;
        }
    }

    /// <summary>
    /// Removes the selection screen through its LevelSelection-tagged root, frees assets no longer
    /// referenced, and spawns Menu/Loading. The chosen level stays in PlayerPrefs and Constants for
    /// the code that follows.
    /// </summary>
    private void InitializeMission()
    {
        Destroy(GameObject.FindGameObjectWithTag("LevelSelection").gameObject);

        Resources.UnloadUnusedAssets();
        Instantiate(Resources.Load("Menu/Loading"));
    }

    /// <summary>
    /// Uses the same teardown as InitializeMission but does not unload assets, then rebuilds the
    /// main menu from Menu/MainMenu.
    /// </summary>
    private void InitializeMenu()
    {
        Destroy(GameObject.FindGameObjectWithTag("LevelSelection").gameObject);

        Instantiate(Resources.Load("Menu/MainMenu"));
    }

}
