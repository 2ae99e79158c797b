using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// On the Menu/Loading view: loads the scene that the menus chose in Constants.scenetoload.
/// </summary>
public class Loading : MonoBehaviour
{
    void Start ()
    {
        SceneManager.LoadScene(Constants.scenetoload);
    }
}
