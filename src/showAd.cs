/*
 * Draws a 200-pixel Show Ads button; its click label appears only during the frame in which the
 * button is pressed.
 */
using UnityEngine;

public class showAd : MonoBehaviour {

    public showAd()
    {
    }

	void Start () 
    {
		
	}
	
	// Update is called once per frame
     void Update()
    {
	
	}

     void OnGUI()
    {
        
	    if (GUI.Button(new Rect(50 , 50 , 200 , 200),"Show Ads"))
	        GUI.Label (new Rect(0,0,100,100),"click");
    }

}
