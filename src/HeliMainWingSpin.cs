using UnityEngine;
using System.Collections;

/// <summary>
/// Spins the rotors, blinks the muzzle flash and switches the gun sound while the helicopter faces
/// the player.
/// </summary>
public class HeliMainWingSpin : MonoBehaviour {

    public GameObject backFan;
    public GameObject topfan;
    public float wingsSpeed = 1000;
    public GameObject heliMuzzelFlash;
    private GameObject prefebgunBullet;
    public GameObject gunBullet;
    public static bool  isWait;
    public static bool  isFire=true;
    public GameObject targetPoint;
    public PlayerRotation SPlayerRotation;
    bool isBlink;
    void Update()
    {
        if(SPlayerRotation.isPause)
        {
          // Pausing silences the gun sound and skips the rest of Update.
          transform.Find("Gun/HeliGunSound").gameObject.SetActive(false);
          return;
        }
        backFan.transform.Rotate(wingsSpeed * Time.deltaTime,0  , 0);
        topfan.transform.Rotate(0,0, wingsSpeed * Time.deltaTime);

       if(HeliInstantiate.isRotateTowardsPlayer)
       {
          // A new blink coroutine starts once the last one ends, so the flash stays lit and
          // goes dark for one frame each second while facing the player.
          if(!isBlink) StartCoroutine(blink()); 
           
          // Only the exact string "False" mutes; any other stored value turns the sound on.
          if(PlayerPrefs.GetString("SoundOn")=="False")
          {transform.Find("Gun/HeliGunSound").gameObject.SetActive(false);}
          else
          {transform.Find("Gun/HeliGunSound").gameObject.SetActive(true);}
        }

        if (HeliInstantiate.isRotateTowardsPlayer== false)
        {
            
            transform.Find("Gun/muzzleFlash").gameObject.SetActive(false);
            transform.Find("Gun/HeliGunSound").gameObject.SetActive(false);
        }
    }
    
    public  IEnumerator blink()
    {
      isBlink=true;
      transform.Find("Gun/muzzleFlash").gameObject.SetActive(true);
      yield return new WaitForSeconds(1);
        transform.Find("Gun/muzzleFlash").gameObject.SetActive(false);
      isBlink=false;
    }
    
 }
