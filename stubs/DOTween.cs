// Stand-in for the DOTween plug-in's Tween: a move along waypoints at a set speed, stepped by its
// owner each frame, that can be paused and resumed.
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        readonly Transform target;
        readonly Vector3[] points;
        readonly float speed;
        int next;
        internal bool playing = true;

        internal Tween(Transform target, Vector3[] points, float speed)
        {
            this.target = target;
            this.points = points;
            this.speed = speed;
        }

        public bool IsPlaying()
        {
            return playing;
        }

        internal void Step(float seconds)
        {
            float left = speed * seconds;
            while (playing && left > 0 && next < points.Length)
            {
                Vector3 gap = points[next] - target.position;
                float length = gap.N.Length();
                if (length <= left)
                {
                    target.position = points[next++];
                    left -= length;
                }
                else
                {
                    target.position = target.position + gap.normalized * left;
                    left = 0;
                }
            }
            if (next == points.Length)
                playing = false;
        }
    }
}
