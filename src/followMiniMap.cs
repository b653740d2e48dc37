/*
 * Keeps the minimap camera 350 units above the truck the current level uses: even levels follow
 * MiniTruck and odd levels follow CargoTruck.
 */
using UnityEngine;

public class followMiniMap : MonoBehaviour {

    public Transform MiniTruck,CargoTruck;
    Transform target;

    // Use this for initialization
    void Start () {
        if ((PlayerPrefs.GetInt("Level",1) % 2) == 0)
        {
            target = MiniTruck;
        }
        else
        {
            target = CargoTruck;
        }
	}

    /// <summary>
    /// LateUpdate runs after this frame's movement, so the camera uses the truck's latest position.
    /// </summary>
    void LateUpdate()
    {
        gameObject.transform.position = new Vector3(target.position.x, target.position.y + 350, target.position.z);
    }
}
