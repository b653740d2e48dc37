// Stand-in for the SWS waypoint mover asset package: only whether the mover is paused, printed on a
// change.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        bool paused;

        public void Pause()
        {
            if (!paused) print(name + " halts");
            paused = true;
        }

        public void Resume()
        {
            if (paused) print(name + " moves on");
            paused = false;
        }
    }
}
