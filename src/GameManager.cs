using UnityEngine;

/// <summary>
/// Runs the round in the level scenes: its time, the player's health bar and the HUD.
/// </summary>
public class GameManager : MonoBehaviour
{
    public GameObject hud;
    public UISprite healthBar;

    void Start ()
    {
        Constants.isGamePause = false;
        Constants.isGameOver = false;
        Constants.isParkingComplete = false;
        Constants.PlayerHealth = 1;
        Constants.GameStartTime = Constants.timePerLevel[PlayerPrefs.GetInt("CurrentLevel", 0) - 1];
        UpdateHealthBar();
    }

    void Update ()
    {
        if (Constants.isGamePause || Constants.isGameOver || Constants.isParkingComplete)
            return;

        Constants.GameStartTime -= Time.deltaTime;
        // Reason 1 picks the time-out text of the fail menu.
        if (Constants.GameStartTime <= 0)
        {
            Constants.GameStartTime = 0;
            Constants.gameOverReason = 1;
            GameObject.FindGameObjectWithTag("Player").GetComponent<MyCarControl>().GameOver();
        }
    }

    public void UpdateHealthBar ()
    {
        healthBar.fillAmount = Constants.PlayerHealth;
    }

    void HideEveryThing ()
    {
        hud.SetActive(false);
    }

    void ShowEveryThing ()
    {
        hud.SetActive(true);
    }
}
