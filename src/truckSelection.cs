/*
 * Handles truck selection and the paint booth. StartTruckSelection shows the mini truck on even
 * levels and the cargo truck on odd levels. Each colour button plays a spray effect and, two
 * seconds later, sets both trucks' materials to that colour's textures; the spray object hides at
 * 2.5 seconds. CancelInvoke at the start of each click drops any pending paint and hide, so only
 * the last colour chosen lands.
 */
using UnityEngine;

public class truckSelection : MonoBehaviour {

    public AudioSource PaintSound, HappySound;
    public GameObject MiniTruck, CargoTruck;
    /// <summary>
    /// These are shared material assets, so setting mainTexture changes every renderer using them,
    /// including the truck that is hidden.
    /// </summary>
    public Material MiniTruckMaterial, CargoTruckMaterial;
    public Texture MiniTextureBlue, MiniTextureGreen, MiniTextureRed, MiniTextureBlack, MiniTextureGrey;
    public Texture CargoTextureBlue, CargoTextureGreen, CargoTextureRed, CargoTextureBlack, CargoTextureGrey;
    public GameObject Paint;
    public Material PaintSpray;
    public Texture BlueSpray, RedSpray, GreenSpray, GreySpray, BlackSpray;

    // Use this for initialization
    void Start () {
        StartTruckSelection();
    }

    public void StartTruckSelection()
    {
        // This is the same even/odd rule as followMiniMap: Level 4 shows the mini truck and Level
        // 3 the cargo truck.
        if ((PlayerPrefs.GetInt("Level", 1) % 2) == 0)
        {
            MiniTruck.SetActive(true);
            CargoTruck.SetActive(false);
        }
        else
        {
            MiniTruck.SetActive(false);
            CargoTruck.SetActive(true);
        }
    }

    void StopPainting()
    {
        Paint.SetActive(false);
    }
    
    public void BlueClicked()
    {
        // Without this, a quick second click would let the first colour land at its own two-second
        // mark before the second one overwrote it.
        CancelInvoke();
        PaintSound.Play();
        PaintSpray.mainTexture = BlueSpray;
        Paint.SetActive(true);
        // The hide comes half a second after the paint (2.5 s against 2 s), so the spray is still
        // visible when the texture changes.
        Invoke("StopPainting", 2.5f);
        Invoke("BluePaint",2);
    }
    /// <summary>
    /// Reached only through the string Invoke in BlueClicked, so renaming it also means changing
    /// that string.
    /// </summary>
    public void BluePaint()
    {
        MiniTruckMaterial.mainTexture = MiniTextureBlue;
        CargoTruckMaterial.mainTexture = CargoTextureBlue;
        // The spray sound is cut when the paint lands, and HappySound confirms the change.
        PaintSound.Stop();
        HappySound.Play();
    }

    public void RedClicked()
    {
        CancelInvoke();
        PaintSound.Play();
        PaintSpray.mainTexture = RedSpray;
        Paint.SetActive(true);
        Invoke("StopPainting", 2.5f);
        Invoke("RedPaint", 2);
    }
    public void RedPaint()
    {
        MiniTruckMaterial.mainTexture = MiniTextureRed;
        CargoTruckMaterial.mainTexture = CargoTextureRed;
        PaintSound.Stop();
        HappySound.Play();
    }

    public void GreenClicked()
    {
        CancelInvoke();
        PaintSound.Play();
        PaintSpray.mainTexture = GreenSpray;
        Paint.SetActive(true); 
        Invoke("StopPainting", 2.5f);
        Invoke("GreenPaint", 2);
    }
    public void GreenPaint()
    {
        MiniTruckMaterial.mainTexture = MiniTextureGreen;
        CargoTruckMaterial.mainTexture = CargoTextureGreen;
        PaintSound.Stop();
        HappySound.Play();
    }

    public void BlackClicked()
    {
        CancelInvoke();
        PaintSound.Play();
        PaintSpray.mainTexture = BlackSpray;
        Paint.SetActive(true);
        Invoke("StopPainting", 2.5f);
        Invoke("BlackPaint", 2);
    }
    public void BlackPaint()
    {
        MiniTruckMaterial.mainTexture = MiniTextureBlack;
        CargoTruckMaterial.mainTexture = CargoTextureBlack;
        PaintSound.Stop();
        HappySound.Play();
    }

    public void GreyClicked()
    {
        CancelInvoke();
       
        PaintSound.Play();
        PaintSpray.mainTexture = GreySpray;
        Paint.SetActive(true);
        Invoke("StopPainting", 2.5f);
        Invoke("GreyPaint", 2);
    }
    /// <summary>
    /// Like the other colour handlers, this one is called only by name from GreyClicked, two
    /// seconds after the click.
    /// </summary>
    public void GreyPaint()
    {
        MiniTruckMaterial.mainTexture = MiniTextureGrey;
        CargoTruckMaterial.mainTexture = CargoTextureGrey;
        PaintSound.Stop();
        HappySound.Play();
    }

    // Update is called once per frame
    void Update () {
	
	}
}
