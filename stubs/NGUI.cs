// Stand-in for the NGUI user-interface kit: the members that the game's scripts use. A click is the
// host sending OnClick to the button's object, as NGUI does.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public Transform cachedTransform => transform;
    public GameObject cachedGameObject => gameObject;
}

public class UIScrollView : MonoBehaviour
{
    public bool canMoveHorizontally;
    public bool canMoveVertically;
}

public class SpringPanel : MonoBehaviour
{
    /// <summary>Moves the panel to that local position at once.</summary>
    public static void Begin (GameObject go, Vector3 pos, float strength)
    {
        go.transform.localPosition = pos;
    }
}

public static class NGUITools
{
    /// <summary>The first T on the object itself or on one of its parents.</summary>
    public static T FindInParents<T> (GameObject go) where T : Component
    {
        T found = null;
        for (Transform t = go.transform; found == null && t != null; t = t.parent)
            found = t.GetComponent<T>();
        return found;
    }
}

public class UISprite : MonoBehaviour
{
    public string spriteName;
    public float fillAmount = 1;
}

public class UIImageButton : MonoBehaviour
{
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;
}
