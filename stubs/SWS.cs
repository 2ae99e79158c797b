// Stand-in for the waypoint kit's mover: it drives its object along its waypoints each frame until
// it is paused.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Vector3[] waypoints = new Vector3[0];
        public float speed = 5;

        private int current;
        private bool paused;

        void Update ()
        {
            if (paused || waypoints.Length == 0)
                return;
            transform.position = Vector3.MoveTowards(transform.position, waypoints[current], speed * Time.deltaTime);
            if (transform.position.Equals(waypoints[current]))
                current = (current + 1) % waypoints.Length;
        }

        /// <summary>Halts the mover; the game only pauses for good, with 0.</summary>
        public void Pause (float seconds)
        {
            paused = true;
        }
    }
}
