/*
 * Orbits the camera around target at an adjustable distance. Each LateUpdate moves the yaw 0.7
 * degrees right or left when the right or left flag is set, and 0.3 degrees left otherwise. The
 * scroll wheel changes the distance within distanceMin and distanceMax, and the camera is then
 * placed behind the target along the resulting rotation. Nothing runs while menu.isQuit is set or
 * target is missing. Start takes the starting angles from the current rotation and stores an
 * accelerometer calibration that getAccelerometer applies.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Key Mouse Orbit")]
public class SmoothLookAt : MonoBehaviour {
    public Transform target;
    public float distanceMin = 10f;
    public float distanceMax = 15f;
    public float distanceInitial = 12.5f;
    public float scrollSpeed = 1.0f;
    public float xSpeed = 250f;
    public float ySpeed = 120f;
    public int yMinLimit = -40;
    public int yMaxLimit = 80;
 
    private float x = 0.0f;
    private float y = 0.0f;
	
    private float distanceCurrent;
    void Start () 
    {
		calibrateAccelerometer();
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
		distanceCurrent = distanceInitial;
		
        if(GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;
    }
    
   
	public float startTime;
    public  Vector2 startPos;
    public bool left;
    public bool right;
    public bool upperLeft;
	public bool upperRight;
	public  Matrix4x4 calibrationMatrix;
	  
    
    void LateUpdate() 
    {
        if (!menu.isQuit)
        {
            if (target)
            {
                if (right)
                {
                    // The steps are per frame, not scaled by deltaTime, so the orbit speed follows
                    // frame rate.
                    x = x + 0.7f;
                }
                else if (left)
                {
                    x = x - 0.7f;
                }
                else
                {
                    x = x - 0.3f;
                }
                distanceCurrent = distanceCurrent - (Input.GetAxis("Mouse ScrollWheel") * scrollSpeed);
                distanceCurrent = Mathf.Clamp(distanceCurrent, distanceMin, distanceMax);

                // No input changes y here, so this only keeps the starting pitch within -40 to 80.
                y = ClampAngle(y, yMinLimit, yMaxLimit);

                var rotation = Quaternion.Euler(y, x, 0);
                // Rotating the back vector (0,0,-d) places the camera d units behind the target
                // along its view, so it faces the target. With d 12.5 and no rotation, the camera
                // sits 12.5 units behind on Z.
                var position = rotation * new Vector3(0.0f, 0.0f, -distanceCurrent) + target.position;

                transform.rotation = rotation;
                transform.position = position;


            }
        }
    }
         
    public static float  ClampAngle(float  angle  ,float  min  ,float  max  )
    {
        if (angle<-360)
            angle=angle+360;
        if (angle>360)
            angle=angle-360;
        return Mathf.Clamp (angle,min,max );
    }

	
	public  void  calibrateAccelerometer()
    {
        Vector3 accel = Input.acceleration;
        // Records the rotation that takes (0,0,-1) onto the current gravity reading. Its inverse
        // maps later readings back into that rest pose.
        Quaternion rotateQuaternion  = Quaternion.FromToRotation(new Vector3(0.0f, 0.0f, -1.0f), accel);
        Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, rotateQuaternion, new Vector3(1.0f, 1.0f, 1.0f));
        calibrationMatrix = matrix.inverse;
    }
 
	public  Vector3  getAccelerometer(Vector3 acceleration)
    {
        return calibrationMatrix.MultiplyVector(acceleration);
    }
 
}
