/*
 * Holds the player's ammo, armor, grenades and health. Start and resetPlayerProperties both set 30
 * ammo, 0 armor, 0 grenades and 1000 health. While OrbController.isFire is true, health drops by
 * 0.05 per frame, so the loss rate follows frame rate.
 */
using UnityEngine;

public class PlayerProperties : MonoBehaviour
{

    public int playerAmmos;
    public int playerArmorPower;
    public int playerGernadesHave;
    public float playerHealth;
    public PlayerRotation SPlayerRotation;
    public   GameObject GunMachine;
    public GameObject RL;
    public GameObject AKGun;
    public PlayerProperties()
	{
	}

	// Use this for initialization
	void Start () 
    {
        playerAmmos = 30;
        playerArmorPower = 0;
        playerGernadesHave = 0;
        playerHealth = 1000;
    }
    public void resetPlayerProperties()
    {
        playerAmmos = 30;
        playerArmorPower = 0;
        playerGernadesHave = 0;
        playerHealth = 1000;
    }
   
    public void savePlayerProperties()
    {
        print("savePlayerProperties");
    }
    void Update()
    {
        if(OrbController.isFire)
            playerHealth -=  0.05f;
    }
}
