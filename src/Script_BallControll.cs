/*
 * Moves the ball by device tilt and arrow keys while unlocked, and each physics step makes an
 * arrow object follow the ball. The arrow's length shows the ball's horizontal speed and its
 * rotation shows the direction of travel.
 */
using UnityEngine;
using System;


[Serializable]
public class Script_BallControll : MonoBehaviour {
	
	public GameObject ArrowObj;
	private float ballspeed;
	private bool ballLockFlag;
	
	public Script_BallControll() {
		// Starts locked, so the ball stays still until BallLock(false) is called.
		ballLockFlag = true;
	}
	
	public virtual void  Start (){
		// The integer "Kando" setting scales the tilt force; if it is 0, tilt has no effect.
		ballspeed = PlayerPrefs.GetInt("Kando");
	}
	
	public virtual void  Update (){
		if (transform.position.y < -10)
		{
			// Anything that falls below y = -10 is sent back to the start.
			BallReset();
		}	
	}
	
	public virtual void  FixedUpdate (){
		if (ballLockFlag)
		{
			// Zeroing velocity every step keeps a locked ball from drifting, though the arrow
			// below still updates.
			rigidbody.velocity = Vector3.zero;
		}
		else
		{
			// The else chain applies at most one arrow key per step, with priority Up, Down, Left,
			// Right.
			if (Input.GetKey(KeyCode.UpArrow))
			{
				rigidbody.AddForce(0, 0, -50);
			}
			else
			{
				if (Input.GetKey(KeyCode.DownArrow))
				{
					rigidbody.AddForce(0, 0, 50);
				}
				else
				{
					if (Input.GetKey(KeyCode.LeftArrow))
					{
						rigidbody.AddForce(50, 0, 0);
					}
					else
					{
						if (Input.GetKey(KeyCode.RightArrow))
						{
							rigidbody.AddForce(-50, 0, 0);
						}
					}
				}
			}
			// Tilt force is added on top of any key force.
			rigidbody.AddForce((Input.acceleration.x * ballspeed), 0, (Input.acceleration.y * ballspeed));
		}
		// Horizontal speed only; velocity (3, y, 4) gives 5, so the arrow is 150 wide.
		float speed = Mathf.Pow(rigidbody.velocity.x * rigidbody.velocity.x + rigidbody.velocity.z * rigidbody.velocity.z, 0.5f);
		// velo is reset each call, so SmoothDamp keeps no velocity between steps.
		Vector3 velo = Vector3.zero;
		ArrowObj.transform.position = Vector3.SmoothDamp(ArrowObj.transform.position, rigidbody.position, ref velo, 0.03f);
		Vector3 scale = ArrowObj.transform.localScale;
		scale.x = speed * 30;
		ArrowObj.transform.localScale = scale;
		// Velocity (1,0,0) gives 0 + 180 = 180 degrees.
		float heading = Mathf.Atan2(rigidbody.velocity.z * -1, rigidbody.velocity.x) * Mathf.Rad2Deg + 180;
		Vector3 angles = ArrowObj.transform.eulerAngles;
		angles.y = heading;
		ArrowObj.transform.eulerAngles = angles;
	}
	
	public virtual void  BallLock ( bool  Flag  ){
		ballLockFlag = Flag;
	}
	
	public virtual void  BallReset (){
		rigidbody.velocity = Vector3.zero;
		rigidbody.MovePosition(GameObject.Find("StartPosition").transform.position);
	}
	
	public virtual void Main() {}
}
