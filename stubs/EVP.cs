// Stand-in for the EVP vehicle physics asset package: the truck's pedal input and the pause of its
// rigid body, each held as state and printed on a change.
using UnityEngine;

namespace EVP
{
    public class VehicleStandardInput : MonoBehaviour
    {
        bool forward, reverse;

        // "down" presses the pedal and "up" releases it, as the on-screen buttons send.
        public void raceForwardPointer(string state) { forward = Pedal(forward, state, "forward"); }

        public void raceReversePointer(string state) { reverse = Pedal(reverse, state, "reverse"); }

        bool Pedal(bool held, string state, string pedal)
        {
            bool down = state == "down";
            if (down != held) print(name + " " + pedal + " pedal " + (down ? "pressed" : "released"));
            return down;
        }
    }

    public class RigidbodyPause : MonoBehaviour
    {
        bool paused;

        public void Paused()
        {
            if (!paused) print(name + " frozen");
            paused = true;
        }

        public void Resumed()
        {
            if (paused) print(name + " free");
            paused = false;
        }
    }
}
