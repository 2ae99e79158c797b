// Stand-in for the shooter kit's bullet and the base class of what its bullets hit.
using UnityEngine;

public class AS_Bullet : MonoBehaviour { }

public class AS_BulletHiter : MonoBehaviour
{
    public virtual void OnHit (RaycastHit hit, AS_Bullet bullet) { }

    /// <summary>Plays the hit sound at that point.</summary>
    public void AddAudio (Vector3 point)
    {
        Debug.Log("hit sound at " + point);
    }
}
