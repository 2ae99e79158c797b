/*
 * Spawns the AdsManager prefab when none is tagged in the scene, and quits on Escape while the
 * main menu exists.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class StartGame : MonoBehaviour
{
	void Start () 
    {
	    if (!GameObject.FindGameObjectWithTag("AdsManager"))
	    {
	        Instantiate(Resources.Load("AdsManager"));
	    }
	}

    void Update()
    {
    if (Input.GetKeyUp(KeyCode.Escape) && GameObject.FindGameObjectWithTag("MainMenu") != null)
        {
            Application.Quit();
        }
     }  

   
    
}
