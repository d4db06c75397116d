/*
 * Spins the back rotor about its X axis and the top rotor about Z at wingsSpeed degrees per
 * second, independent of frame rate.
 */
using UnityEngine;

public class HeliMenuWingSpin : MonoBehaviour {

    public GameObject backFan;
    public GameObject topfan;
    public float wingsSpeed = 1000;
    
    // Update is called once per frame
    void Update()
    {
        backFan.transform.Rotate(wingsSpeed * Time.deltaTime,0  , 0);
        topfan.transform.Rotate(0,0, wingsSpeed * Time.deltaTime);
    }
 }
