using UnityEngine;

/// <summary>
/// Drives its enemy car forward each frame.
/// </summary>
public class EnemyCarMove : MonoBehaviour
{
    public float speed = 10;

    void Update ()
    {
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
    }
}
