/*
 * Halts a traffic vehicle that follows a spline when a collider is in its trigger, and restarts it
 * four seconds after a collider leaves. While blocked, the spline mover is paused on every physics
 * step. When the blocker is tagged Truck, the animations on children 4 to 7 of the first child are
 * also stopped. The object needs an SWS.splineMove and, for Truck contacts, at least eight
 * children under its first child.
 */
using UnityEngine;

public class TrafficMovementHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

    }

    void OnTriggerEnter(Collider col)
    {
        // Any collider pauses the vehicle, not only the truck.
        gameObject.GetComponent<SWS.splineMove>().Pause();

        if (gameObject.GetComponent<Animation>())
        {
            gameObject.GetComponent<Animation>().Stop();
        }
        //If you are colliding with another car, stop
        if (col.gameObject.tag == "Truck")
        {
            print("There is something in front of the Car!");
            // Children 4 to 7 of the first child must each carry an Animation component, because
            // the indices are fixed.
            gameObject.transform.GetChild(0).transform.GetChild(4).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(5).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(6).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(7).gameObject.GetComponent<Animation>().Stop();
        }
    }

    void OnTriggerStay(Collider col)
    {
        // Pausing again on each stay step keeps the vehicle halted even if a resume scheduled by
        // an earlier exit fires while a collider is still inside.
        gameObject.GetComponent<SWS.splineMove>().Pause();
        //If you are colliding with another car, stop
        if (col.gameObject.tag == "Truck")
        {
            print("There is something in front of the Car!");
            gameObject.transform.GetChild(0).transform.GetChild(4).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(5).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(6).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(7).gameObject.GetComponent<Animation>().Stop();
        }
    }

    void OnTriggerExit(Collider col)
    {
        // Each exit schedules its own resume four seconds later, and nothing cancels it. A
        // collider still inside relies on OnTriggerStay to pause again.
        Invoke("ResumeTraffic",4);
    }
    
    void ResumeTraffic()
    {
        gameObject.GetComponent<SWS.splineMove>().Resume();
        if (gameObject.GetComponent<Animation>())
        {
            // Play with no clip name plays the default clip, restarting the animation that was
            // stopped on entry.
            gameObject.GetComponent<Animation>().Play();
        }
    }
}
