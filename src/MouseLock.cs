/*
 * Rotates this object with touch drags that start in the left 85 percent of the screen, while the
 * game is not paused. Each touch inside that area adds its movement, scaled by sensitivity, to the
 * running yaw and pitch totals. Those totals are clamped and applied on top of the local rotation
 * saved in Start. axes chooses whether both angles, only yaw, or only pitch are driven.
 */
using UnityEngine;
 

public class MouseLock : MonoBehaviour {

 
	
    public RotationAxes axes = RotationAxes.MouseXAndY;
    public float sensitivityX = 0.5F;
    public float sensitivityY = 0.5F;
 
    public float minimumX = -360F;
    public float maximumX = 360F;
 
    public float minimumY = -20F;
    public float maximumY = 20F;
 
    public float rotationX = 0F;
    public float rotationY = 0F;
 
    public Quaternion originalRotation;
    public PlayerRotation SPlayerRotation;
    Rect rectRotate ;

     void Awake()
    {

        // The rectangle is built from the screen size at Awake and does not follow later
        // size changes.
        rectRotate = new Rect(0, 0, Screen.width - Screen.width * 0.15f, Screen.height);      
    }
    void Update ()
    {
        if (!SPlayerRotation.isPause)
        {
            // Every touch inside the rectangle adds its delta in the same frame, so two fingers
            // dragging together turn the view twice as fast.
            for (int i = 0; i < Input.touchCount; i++)
            {

                if (rectRotate.Contains(Input.GetTouch(i).position))
                {
                    if (axes == RotationAxes.MouseXAndY)
                    {
                        // Read the mouse input axis

                       

                        rotationX += Input.GetTouch(i).deltaPosition.x *sensitivityX;
                        rotationY += Input.GetTouch(i).deltaPosition.y * sensitivityY;

                        rotationX = ClampAngle(rotationX, minimumX, maximumX);
                        rotationY = ClampAngle(rotationY, minimumY, maximumY);

                        Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
                        // Pitch turns about -right, so a positive (upward) drag tilts up, matching
                        // the negated angle about +right used in the pitch-only branch.
                        Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, -Vector3.right);

                        // Starting from originalRotation keeps both angles relative to the pose at
                        // Start. Pitch comes last, so it tilts about the already-yawed local axis.
                        transform.localRotation = originalRotation * xQuaternion * yQuaternion;
                    }
                    else if (axes == RotationAxes.MouseX)
                    {
                        rotationX += Input.GetTouch(i).deltaPosition.x * sensitivityX;
                        rotationX = ClampAngle(rotationX, minimumX, maximumX);

                        Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
                        transform.localRotation = originalRotation * xQuaternion;
                    }
                    else
                    {
                        rotationY += Input.GetTouch(i).deltaPosition.y * sensitivityY;
                        rotationY = ClampAngle(rotationY, minimumY, maximumY);

                        Quaternion yQuaternion = Quaternion.AngleAxis(-rotationY, Vector3.right);
                        transform.localRotation = originalRotation * yQuaternion;
                    }
                }
            }

        }

    }    
	void Start()
	{
        // Freezing a Rigidbody's rotation keeps physics from turning the object against the
        // rotation set here.
        if(GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;
		
		
        originalRotation = transform.localRotation;
	}
	
	
	 /// <summary>
	 /// Wraps one turn back before clamping. With the pitch limits of -20 and 20, an angle of 365
	 /// becomes 5 and stays 5, while 30 is clamped to 20.
	 /// </summary>
	 public  float ClampAngle(float angle,float min,float max)
    {
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }
    
}
