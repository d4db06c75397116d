/*
 * A static helper turns objectPos toward target on each call by at most 2 radians times the frame
 * time. Called every frame, it gives a steady turn of about 2 radians per second.
 */
using UnityEngine;

public class RotatetowardsTarget : MonoBehaviour
{
    GameObject target;
  public   RotatetowardsTarget()
    {
    }

    void Start () 
    {

    }
	
    void Update () 
    {
	
    }
    public static void  rotateTowardPoint(GameObject  target,GameObject objectPos)
    {
        Vector3 targetDir = target.transform.position- objectPos.transform.position;
      
		float step = 2.0f*Time.deltaTime;
		 
		// A maxMagnitudeDelta of 0 keeps the forward vector's length, so LookRotation gets a unit
		// direction.
		Vector3 newDir = Vector3.RotateTowards(objectPos.transform.forward, targetDir, step, 0.0f);
		objectPos.transform.rotation = Quaternion.LookRotation(newDir);
    }


}
