/*
 * Turns touch or accelerometer input into a smoothed steer value exposed through Steer, and rolls
 * the object around z so it leans into turns. When choosecontrol.touch is set, touch input is
 * used; otherwise the accelerometer's x value is used. The lean eases at rate 2 for touch and at
 * tiltSpeed for tilt, and it is left unchanged when neither flag is set.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy.SWS
{
public class MovePlayer1 : MonoBehaviour {

    private float steer = 0;
    private float tilt = 0;
    private bool magnetCarry = false;

    [Tooltip("The steering speed of the vehicle")]
    public float steerSpeed = 8;
    [Tooltip("The amount the vehicle tilts when turning - in degrees")]
    public float tiltAngle = 30;
    [Tooltip("The speed at which the vehicle turns")]
    public float tiltSpeed = 6;
	private bool TILTCONTROL;
	private float speedMultiplier = 1f;

	public float Steer
	{
		get { return steer; }
	}

	void Start ()
	{
		// Stops the device screen from sleeping for as long as this setting holds.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

    /// <summary>
    /// 获取转向值，touch(一个是-0.75，一个是0.75)，或者传感器数据
    /// </summary>
    float GetSteerInput()
    {
        if(choosecontrol.touch)
        {
            if (Input.touchCount > 0)
            {
                // Only the first touch counts: left of the screen centre gives -0.75, at or right
                // of it 0.75.
                return (Input.GetTouch(0).position.x < 0.5f * Screen.width) ? -0.75f : 0.75f;
            }
            else
            {
                return 0;
            }
        }
        else
            return Input.acceleration.x;
    }

    void Update()
    {
        float inputSteer = GetSteerInput();
		// speedMultiplier stays 1, so Lerp(1, 1, 0.5) is 1 and maxSteer equals steerSpeed.
		float maxSteer = steerSpeed * Mathf.Lerp(speedMultiplier,1,0.5f);
		// Example: with maxSteer 8, input 0.75, tiltSpeed 6 and a 1/60 s frame, steer moves a
		// tenth of the way from 0 toward 6, to 0.6.
		steer = Mathf.Lerp(steer, maxSteer * inputSteer, tiltSpeed * Time.deltaTime);

        // Negated so positive input leans to negative z; 0.75 with the default 30 degrees gives
        // -22.5.
        float targetTilt = -inputSteer * tiltAngle;
		if(choosecontrol.touch)
		{
			tilt = Mathf.Lerp(tilt, targetTilt, 2 * Time.deltaTime);
			// Writing the Euler angles back keeps x and y and replaces only the roll.
			Vector3 eulerAngles = transform.eulerAngles;
			eulerAngles.z = tilt;
			transform.eulerAngles = eulerAngles;
		}
        else if (choosecontrol.tilt)
        {
            tilt = Mathf.Lerp(tilt, targetTilt, tiltSpeed * Time.deltaTime);
            Vector3 eulerAngles = transform.eulerAngles;
            eulerAngles.z = tilt;
            transform.eulerAngles = eulerAngles;
        }
        else
        {
        }
    }
}

}
