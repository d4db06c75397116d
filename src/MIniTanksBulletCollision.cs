/*
 * Takes 7 health from the linked PlayerProperties each time this object collides with an object
 * tagged Player.
 */
using UnityEngine;

public class MIniTanksBulletCollision : MonoBehaviour {
 
    public PlayerProperties playerObject;
    public MIniTanksBulletCollision()
	{
	}
	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag=="Player")
		{
			playerObject.playerHealth = playerObject.playerHealth-7.0f;
		}
	}
}
