using UnityEngine;

/// <summary>
/// Drives its enemy car to its left each frame.
/// </summary>
public class EnemyCarMoveLeft : MonoBehaviour
{
    public float speed = 10;

    void Update ()
    {
        transform.Translate(Vector3.left * speed * Time.deltaTime);
    }
}
