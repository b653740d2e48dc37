/*
 * Runs a paint-shop stop that starts when a collider enters this trigger. Entering pauses play,
 * hides the game UI, closes the entry door and, two seconds later, opens the paint panel.
 * DoneWithThePaintShop closes the panel, opens the exit door and resumes play two seconds later.
 * isPainted blocks re-entry until 15 seconds after resuming, when the green marker comes back.
 */
using UnityEngine;

public class PaintShop : MonoBehaviour {

    public GameManager gameManager;
    public GameObject EnteringDoor, ExitingDoor, GreenMarker, PaintShopObject, TruckSelectionPaintShopUI, TruckSelectionPaintShop;
    public AudioSource DoorSound;
    bool isPainted;

    // Use this for initialization
    void Start () {
        isPainted = false;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        // Any collider counts here; only isPainted stops a repeat visit while a visit or its
        // cooldown is running.
        if (!isPainted)
        {
            GreenMarker.SetActive(false);
            EnterPaintShop();  
        }
    }

    public void EnterPaintShop()
    {
        // Set first so that trigger entries during the door and paint-panel steps are ignored.
        isPainted = true;
        gameManager.HideUI();
        gameManager.gameObject.GetComponent<PauseScript>().GamePausedforPaintShop();
        gameManager.gameObject.GetComponent<PauseScript>().StopTheDamnTruck();
        PaintShopObject.SetActive(true);
        ExitingDoor.SetActive(false);
        EnteringDoor.SetActive(true);
        DoorSound.Play();


        Invoke("ActivePaintShop", 2);
    }

    public void ActivePaintShop()
    {
        TruckSelectionPaintShop.SetActive(true);
        TruckSelectionPaintShopUI.SetActive(true);
    }

    public void DoneWithThePaintShop()
    {
        TruckSelectionPaintShop.SetActive(false);
        TruckSelectionPaintShopUI.SetActive(false);

        EnteringDoor.SetActive(false);
        ExitingDoor.SetActive(true);
        DoorSound.Play();

        Invoke("DonePainting", 2);
        
    }

    public void DonePainting()
    {
        gameManager.gameObject.GetComponent<PauseScript>().GameResumed();
        PaintShopObject.SetActive(false);
        gameManager.ShowUI();
        // Cooldown before the shop can be used again: 2 s for the door plus 15 s means the marker
        // returns 17 s after DoneWithThePaintShop.
        Invoke("isPaintedMan", 15);
    }

    public void isPaintedMan()
    {
        GreenMarker.SetActive(true);
        isPainted = false;
    }
}
