using UnityEngine;

/// <summary>
/// Makes the enemy Apache at this spawner, keeps it here and turns it toward the player.
/// </summary>
public class HeliInstantiate : MonoBehaviour {

    public GameObject heliPrefab;
    public PlayerRotation SPlayerRotation;
    public float faceAngle = 5f;
    public static bool isRotateTowardsPlayer;
    public static bool isNextBox;
    GameObject heli;

	void Start () 
    {
        heli = Instantiate(heliPrefab, transform.position, transform.rotation) as GameObject;
        // A prefab cannot hold a scene object, so the copy gets the player here.
        heli.GetComponent<HeliMainWingSpin>().SPlayerRotation = SPlayerRotation;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // HeliSpawnMoment moves this spawner; the Apache goes with it.
        heli.transform.position = transform.position;
        RotatetowardsTarget.rotateTowardPoint(SPlayerRotation.gameObject, heli);
        Vector3 toPlayer = SPlayerRotation.transform.position - heli.transform.position;
        isRotateTowardsPlayer = Vector3.Angle(heli.transform.forward, toPlayer) < faceAngle;
	}
}
