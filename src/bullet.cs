/*
 * On any collision, hides both the object hit and bo, then spawns an explosion at this object's
 * position that is destroyed after 3 seconds. The Container branch and the other branch do the
 * same steps.
 */
using UnityEngine;

public class bullet : MonoBehaviour {
    public Transform bo;
    public GameObject prefebExplosion;

    void Update()
    {
 
    }
    void OnCollisionEnter( Collision collision )
    {
        GameObject explosion;
        if (collision.gameObject.tag=="Container")
        {
            collision.gameObject.SetActive( false);
        bo.gameObject.SetActive (false);
          explosion= Instantiate(prefebExplosion, transform.position, transform.rotation) as GameObject;
            Destroy(explosion,3f);
        }
        else
        {
            collision.gameObject.SetActive(false);
            bo.gameObject.SetActive (false);
            explosion= Instantiate(prefebExplosion, transform.position, transform.rotation) as GameObject;
            Destroy(explosion,3f);
        }
    }
}
