/*
 * Handles taps on the in-game menu buttons, choosing what to do from the host GameObject's name
 * rather than separate scripts. Start runs once when a button appears: the next-level button may
 * reveal a car-unlock popup and raise UnlockedLevels, and the restart button tells the GameManager
 * to hide everything. OnClick dispatches by name. Restart, menu and next first show an Android
 * interstitial, then destroy whichever menu is open and instantiate the Loading prefab. State is
 * shared through PlayerPrefs keys, Constants statics and Time.timeScale.
 */
using UnityEngine;

public class SubMenuListener : MonoBehaviour {
	
    void Start() {
        if (gameObject.name == "NextButton") {

            // The popup is shown only when CurrentLevel is exactly 4, 8 or 13; the popup object
            // must exist with that tag or this throws.
            if (PlayerPrefs.GetInt("CurrentLevel", 0) == 4 || PlayerPrefs.GetInt("CurrentLevel", 0) == 8 || PlayerPrefs.GetInt("CurrentLevel", 0) == 13) {
                GameObject.FindGameObjectWithTag("CarUnlockPopUp").transform.GetComponent<UISprite>().enabled = true;
            }

            // Raises UnlockedLevels by at most one per Start, and only while it trails
            // CurrentLevel. For example, unlocked 3 and current 4 becomes 4, while unlocked 4 and
            // current 4 stays unchanged.
            if (PlayerPrefs.GetInt("UnlockedLevels", 0) < PlayerPrefs.GetInt("CurrentLevel", 0)) {
                PlayerPrefs.SetInt("UnlockedLevels", PlayerPrefs.GetInt("UnlockedLevels", 0) + 1);
            }
        }
        if (gameObject.name == "RestartButton") {
            GameObject.FindGameObjectWithTag("GameManager").SendMessage("HideEveryThing");
        }
    }
    // Update is called once per frame
    void Update() {
    }

    void OnClick() {
        switch (gameObject.name) {
            case "ResumeButton":
                // Restores normal time flow before the menu is removed so gameplay runs again.
                Time.timeScale = 1;
                GameObject.FindGameObjectWithTag("GameManager").SendMessage("ShowEveryThing");
                Destroy(GameObject.FindGameObjectWithTag("PauseMenu").gameObject);
                Resources.UnloadUnusedAssets();
                Constants.isGamePause=false;
                // Android only, a fresh interstitial is requested so one is ready for the next
                // restart, menu or next click.
                if (Application.platform == RuntimePlatform.Android) { GameObject.FindGameObjectWithTag("AdsManager").SendMessage("RequestInterstitial"); }
            break;

            case "RestartButton":
                ShowAds();
                RestartGame();
            break;
            case "MenuButton":
                ShowAds();
                InitializeMainMenu();
            break;
            case "NextButton":
                ShowAds();
                LoadNextLevel();
                break;
            case "LikeButton":
                Like();
                break;
            case "DisLikeButton":
                DisLike();
                break;

            default:
            break;
        }

    }


    /// <summary>
    /// Like and DisLike store the same RateUsStatus value; Like additionally opens the store page.
    /// </summary>
    void Like() {
        Application.OpenURL("market://details?id=com.example.game");
        PlayerPrefs.SetInt("RateUsStatus", 10);
        Destroy(GameObject.FindGameObjectWithTag("RateUsMenu").gameObject);
    }
    void DisLike() {
        PlayerPrefs.SetInt("RateUsStatus", 10);
        Destroy(GameObject.FindGameObjectWithTag("RateUsMenu").gameObject);
    }

    void RestartGame() {
        Constants.isGamePause = false;
        Time.timeScale = 1;
        // Only the first menu found is destroyed, checked in the order pause, level complete, game
        // over.
        if (GameObject.FindGameObjectWithTag("PauseMenu") != null) {
            Destroy(GameObject.FindGameObjectWithTag("PauseMenu").gameObject);
        }
        else if (GameObject.FindGameObjectWithTag("LevelCompleteMenu") != null) {
            Destroy(GameObject.FindGameObjectWithTag("LevelCompleteMenu").gameObject);
        }
        else if (GameObject.FindGameObjectWithTag("GameOverMenu") != null) {
            Destroy(GameObject.FindGameObjectWithTag("GameOverMenu").gameObject);
        }
        // Runs after Destroy so the removed menu's assets can be released.
        Resources.UnloadUnusedAssets();
        Instantiate(Resources.Load("Menu/Loading"));
        // Constants.scenetoload is not changed here, so the Loading prefab is created with
        // whatever scene value is already set.
        Debug.Log(Constants.scenetoload);
    }

    void InitializeMainMenu() {
        Constants.isGamePause = false;
        Time.timeScale = 1;
        if (GameObject.FindGameObjectWithTag("PauseMenu") != null) {
            Destroy(GameObject.FindGameObjectWithTag("PauseMenu").gameObject);
        }
        else if (GameObject.FindGameObjectWithTag("LevelCompleteMenu") != null) {
            Destroy(GameObject.FindGameObjectWithTag("LevelCompleteMenu").gameObject);
        }
        else if (GameObject.FindGameObjectWithTag("GameOverMenu") != null) {
            Destroy(GameObject.FindGameObjectWithTag("GameOverMenu").gameObject);
        }
        Resources.UnloadUnusedAssets();
        // Scene index 0 is set before Loading is instantiated.
        Constants.scenetoload = 0;
        Instantiate(Resources.Load("Menu/Loading"));
    }

    /// <summary>
    /// Unlike the other two teardown methods, this one leaves Constants.isGamePause untouched.
    /// </summary>
    void LoadNextLevel() {
        Debug.Log("Next Level Loaded");
        Time.timeScale = 1;
        if (GameObject.FindGameObjectWithTag("PauseMenu") != null) {
            Destroy(GameObject.FindGameObjectWithTag("PauseMenu").gameObject);
        }
        else if (GameObject.FindGameObjectWithTag("LevelCompleteMenu") != null) {
            Destroy(GameObject.FindGameObjectWithTag("LevelCompleteMenu").gameObject);
        }
        else if (GameObject.FindGameObjectWithTag("GameOverMenu") != null) {
            Destroy(GameObject.FindGameObjectWithTag("GameOverMenu").gameObject);
        }
        Resources.UnloadUnusedAssets();
        PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel", 0) + 1);
        // Levels wrap after 15, so 15 advances to 16 and is stored as 1.
        if (PlayerPrefs.GetInt("CurrentLevel", 0) > 15) { PlayerPrefs.SetInt("CurrentLevel", 1); }
        Constants.selectedLevel = PlayerPrefs.GetInt("CurrentLevel", 0);

        // Scene follows the level modulo 3: remainder 2 gives scene 2, remainder 0 gives scene 3,
        // anything else gives scene 1. For example, level 6 loads scene 3 and level 7 loads scene
        // 1.
        if (Constants.selectedLevel == 2 || Constants.selectedLevel == 5 || Constants.selectedLevel == 8 || Constants.selectedLevel == 11 || Constants.selectedLevel == 14) {
            Constants.scenetoload = 2;
            Debug.Log("Scene 2 Loaded");
        }
        else if (Constants.selectedLevel == 3 || Constants.selectedLevel == 6 || Constants.selectedLevel == 9 || Constants.selectedLevel == 12 || Constants.selectedLevel == 15) {
            Constants.scenetoload = 3;
            Debug.Log("Scene 3 Loaded");
        }
        else {
            Constants.scenetoload = 1;
            Debug.Log("Scene 1 Loaded");
        }

        Instantiate(Resources.Load("Menu/Loading"));
    }

    /// <summary>
    /// On other platforms no ad is shown, and the calling action proceeds as usual.
    /// </summary>
    void ShowAds() {
        if (Application.platform == RuntimePlatform.Android) {
            GameObject.FindGameObjectWithTag("AdsManager").SendMessage("ShowInterstitial");
        }
    }

}
