/*
 * Each frame, if an object named Apache(Clone) exists, copies its position and rotation onto this
 * object, so it moves with the instantiated helicopter.
 */
using UnityEngine;

public class folowHeli : MonoBehaviour {
    GameObject targetHeli;
   public folowHeli()
    {
    }

	 void Start () 
    {
	
	}
	
	// Update is called once per frame
	 void Update () 
    {

	 if(GameObject.Find("Apache(Clone)"))
     {
         targetHeli=GameObject.Find("Apache(Clone)");
         transform.position=targetHeli.transform.position;
         transform.rotation=targetHeli.transform.rotation;
     }
        
	}
}
