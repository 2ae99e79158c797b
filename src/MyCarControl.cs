/*
 * Handles the player car's damage and end-of-level outcomes. Damage lowers the shared
 * Constants.PlayerHealth and refreshes the GameManager health bar. GameOver and GameComplete each
 * freeze the car, stop game time and spawn their result menu.
 */
using UnityEngine;

public class MyCarControl : MonoBehaviour
{
    private float healthLeft;

    private GameObject spark;

    private GameManager GM;

	void Start ()
	{
	    GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    /// <summary>
    /// Each call subtracts damage from PlayerHealth and spawns the hit effect.
    /// </summary>
    public void Damage(float damage)
    {
        Constants.PlayerHealth -= damage;
        GM.UpdateHealthBar();

        Instantiate(Resources.Load("BloodEffect"));

        // Health must fall strictly below zero, so a value of exactly 0 survives. The isGameOver
        // check keeps later hits from opening a second fail menu, and reason 2 tells RatingManager
        // which fail text to keep.
        if (Constants.PlayerHealth < 0f && !Constants.isGameOver)
        {
            Constants.gameOverReason = 2; 
            GameOver();
        }
    }

	void Update ()
	{
	  
	}

    void OnTriggerStay(Collider collider)
    {
    }

    void OnTriggerEnter(Collider collider)
    {        
    }

    void OnTriggerExit(Collider collider)
    {
       
    }

    void OnCollisionEnter(Collision collision)
    {
        
    }

    void OnCollisionStay(Collision collision)
    {
      
    }

    public void GameComplete()
    {
        GetComponent<Rigidbody>().isKinematic = true;
        Time.timeScale = 0;
        Instantiate(Resources.Load("Menu/LevelClearMenu"));
        Constants.isParkingComplete = true; 
    }

    public void GameOver()
    {

        GetComponent<Rigidbody>().isKinematic = true;
        Time.timeScale = 0;
        Constants.isGameOver = true;  

        LoadFailMenu();
        Debug.LogError("GameOver");
    }

    private void LoadFailMenu()
    {
        Instantiate(Resources.Load("Menu/LevelFailedMenu"));
    }

  
}
