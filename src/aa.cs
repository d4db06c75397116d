/*
 * Spins the rotors and, while HeliInstantiate.isRotateTowardsPlayer is set, shows the muzzle flash
 * and repeatedly launches one reused bullet object. Fire enables the bullet, turns it partly
 * toward targetPoint and pushes it along the helicopter's forward axis. After 2 seconds it hides
 * the bullet and parks it 5 units above the muzzle flash for the next shot. The static isFire flag
 * is shared by all instances, so a new Fire starts only after the last one has finished.
 */
using UnityEngine;
using System.Collections;

public class aa : MonoBehaviour {

    public GameObject backFan;
    public GameObject topfan;
    public float wingsSpeed = 1000;
    public GameObject heliMuzzelFlash;
    public GameObject prefebgunBullet;
    public GameObject gunBullet;
    public static bool  isWait;
    public static bool  isFire=true;
    public int waitTime;
    public GameObject targetPoint;
    // Update is called once per frame
    void Update()
    {
        backFan.transform.Rotate(wingsSpeed * Time.deltaTime,0  , 0);
        topfan.transform.Rotate(0,0, wingsSpeed * Time.deltaTime);

       if(HeliInstantiate.isRotateTowardsPlayer)
       {
          
        
         transform.Find("Gun/muzzleFlash").gameObject.SetActive(true);

          if(PlayerPrefs.GetString("SoundOn")=="False"){transform.Find("Gun/muzzleFlash/HeliGunSound").gameObject.SetActive(false);}
       
         // isFire is static and Fire clears it, so only one Fire coroutine runs at a time; Fire
         // sets it true again when its cycle ends.
         if (isFire==true) {  StartCoroutine   (Fire());}

         
         
         
        }


        if (HeliInstantiate.isRotateTowardsPlayer== false)
        {
            transform.Find("Gun/muzzleFlash").gameObject.SetActive(false);
  
        }
       
    
    
    
    
    }
 
     
    public  IEnumerator Fire()
    {
       isFire=false;
        prefebgunBullet.SetActive(true);
        var targetRotation = Quaternion.LookRotation(targetPoint.transform.position - prefebgunBullet.gameObject.transform.position,Vector3.up);
        // The Slerp by twice the frame time turns the bullet only a fraction of the way. The force
        // below follows the helicopter's forward axis, not the bullet's.
        prefebgunBullet.transform.rotation = Quaternion.Slerp(prefebgunBullet.transform.rotation,targetRotation, Time.deltaTime*2);
        prefebgunBullet.GetComponent<Rigidbody>().AddForce(transform.TransformDirection(Vector3.forward * 50000));
        yield return new WaitForSeconds(2);
        prefebgunBullet.SetActive(false);
        prefebgunBullet.transform.position = heliMuzzelFlash.transform.position + new Vector3(0, 5, 0);
        isFire=true;

    }
 }
