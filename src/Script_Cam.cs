/*
 * Runs a camera intro. It first frames the goal flag, then glides to a fixed offset behind and
 * above the target, and finally follows that target. Start moves through the three stages in
 * stflag, and Update reads stflag every frame.
 */
using UnityEngine;
using System.Collections;
using System;


[Serializable]
public class Script_Cam : MonoBehaviour {
	
	public Transform target;
	
	public float distance;
	
	public float height;
	
	private int stflag;
	
	public GUIStyle style;
	
	public virtual IEnumerator Start (){
		// This position is overwritten three lines down by the goal-based one.
		transform.position = ((target.position + (-Vector3.forward * distance)) + (Vector3.up * height));
		stflag = 0;
		GameObject objGoal =  GameObject.Find("GoalFlag");
		transform.position = ((objGoal.transform.position + (-Vector3.forward * distance)) + (Vector3.up * height));
		transform.LookAt(objGoal.transform);
		// Stage 0 holds the goal view for 1.7 seconds, and stage 1 glides for 3 seconds.
		yield return new WaitForSeconds(1.7f);
		stflag = 1;
		yield return new WaitForSeconds(3);
		stflag = 2;
	}
	
	public virtual void  Update (){
		if (stflag == 0)
		{
			return;
		}
		else
		{
			if (stflag == 1)
			{
				Vector3 targetPos = new Vector3();
				targetPos = ((target.position + (-Vector3.forward * distance)) + (Vector3.up * height));
				Vector3 velo = Vector3.zero;
				// No LookAt here, so the camera keeps facing the goal's direction while it moves.
				transform.position = Vector3.SmoothDamp(transform.position, targetPos, ref velo, 0.12f);
			}
			else
			{
				if (stflag == 2)
				{
					// Once the target drops to y <= -5, the camera stops where it is and does not
					// follow the fall.
					if (target.position.y <= -5)
					{
						return;
					}
					else
					{
						transform.position = ((target.position + (-Vector3.forward * distance)) + (Vector3.up * height));
						transform.LookAt(target);
					}
				}
			}
		}
	}
	
	public virtual void  OnGUI (){
	}
	
	public virtual void  StageShow (){
	}
	
	public virtual void Main() {}
}
