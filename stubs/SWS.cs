// Stand-in for the Simple Waypoint System plug-in's splineMove: moves its object through the
// waypoints it is given, in a straight line from one to the next, at speed units a second.
using UnityEngine;
using DG.Tweening;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Vector3[] waypoints = new Vector3[0];
        public float speed = 5;
        public Tween tween;

        public void StartMove()
        {
            tween = new Tween(transform, waypoints, speed);
        }

        /// <summary>Pauses the move; for a positive time it goes on by itself after that.</summary>
        public void Pause(float seconds)
        {
            tween.playing = false;
            if (seconds > 0)
                Invoke("Resume", seconds);
        }

        public void Resume()
        {
            tween.playing = true;
        }

        void Update()
        {
            if (tween != null)
                tween.Step(Time.deltaTime);
        }
    }
}
