/*
 * Turns a mini tank toward the object named PlayerSpawn and fires bursts of bullets while the game
 * is not paused. Update aims every frame and calls BulletFire once the burst cooldown in
 * stopMiniTankFireing has passed. BulletFire allows one shot per fireRate and starts a 3-second
 * pause after 15 shots. isMachineFire links the two: a shot sets it, the end of a burst clears it,
 * and Update starts the fire sound when it is set and no clip is playing.
 */
using UnityEngine;

public class MiniTankAI : MonoBehaviour 
{
    public Transform bullet;                        // this is for the bullet object       
    public Transform bulletPosition;                // position of bullet Spawn
    public AudioClip enemyAudio;                    //enemy auto fire audio 
    private float nextFire;
    private float fireRate = 0.2f;

    private float bulletSpeed = 70.0f;
    private int stopMiniTankFireing;
    private int countBullets;
    private bool isMachineFire;
    public PlayerRotation SPlayerRotation;

    void Update()
    {
        if(!SPlayerRotation.isPause)
        {
            if (isMachineFire && !GetComponent<AudioSource>().isPlaying &&PlayerPrefs.GetString("SoundOn")=="True")
            {
                GetComponent<AudioSource>().clip = enemyAudio;
                GetComponent<AudioSource>().Play();
                isMachineFire = true;  
            }

            if (GameObject.Find("PlayerSpawn") == null) return;

            Vector3 targetPosition = GameObject.Find("PlayerSpawn").transform.position;
            // The look direction runs from the player to the tank. Pitch is pinned at 270 and roll
            // at 0 below, so only the yaw eases toward the player, at a Slerp rate of 2 times the
            // frame time.
            var rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(transform.position - targetPosition), 2 * Time.deltaTime).eulerAngles;
            rotation.x = 270;
            rotation.z = 0;
            transform.rotation = Quaternion.Euler(rotation);

            if (!(Time.time > stopMiniTankFireing)) { return; }
            Invoke("BulletFire", 0);
        }
    }

    void BulletFire()
    {
        if (!(Time.time > nextFire)) {return;}
        isMachineFire = true;
        Transform fireBullet = Instantiate(bullet, bulletPosition.position, bulletPosition.rotation) as Transform;
       
            
        fireBullet.GetComponent<Rigidbody>().velocity = transform.TransformDirection(new Vector3(0, bulletSpeed, 0));
        Physics.IgnoreCollision(fireBullet.GetComponent<Collider>(), GetComponent<Collider>());
       
      
        Destroy(fireBullet.gameObject, 0.5f);
        nextFire = Time.time + fireRate;

        countBullets = countBullets + 1;       
        if (countBullets > 14)                         //count maxbullets that can be fired by enemy
        {
            countBullets = 0;
            // The cooldown is stored as an int, so the time is truncated: a burst ending at
            // Time.time 10.7 resumes after 13.
            stopMiniTankFireing = (int)(3 + Time.time);             // stop fireing for time seconds
            isMachineFire = false;                      // seting this false,audio can be fired again
          
        }
    }
}
