/*
 * Moves this object to a randomly picked HeliSpawn point, first 15 seconds after Start and then
 * every 20 seconds.
 */
using UnityEngine;

public class HeliSpawnMoment : MonoBehaviour {

    private float randomTime; 
    public GameObject[] HeliSpawn;
    public int random;
	void Start () 
    {
        randomTime = Time.time + 15;
	}
	
	// Update is called once per frame
	void Update ()
    {
        
        if (Time.time > randomTime)
        {
            // The integer Range excludes 3, so the index is 0, 1 or 2, and HeliSpawn needs at
            // least three entries.
            random = Random.Range(0, 3);
            transform.position = HeliSpawn[random].gameObject.transform.position;
            randomTime = Time.time + 20;
        }
	}
}
