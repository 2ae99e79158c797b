using UnityEngine;

/// <summary>
/// On the camera tagged MainCamera: the HUD's camera button switches it to its next view.
/// </summary>
public class CameraManager : MonoBehaviour
{
    public GameObject[] views;

    private int currentView;

    void ChangeCamera ()
    {
        views[currentView].SetActive(false);
        currentView = (currentView + 1) % views.Length;
        views[currentView].SetActive(true);
    }
}
