/*
 * Shows a stage hint picked from the saved "Selected" value, plays a dotted "Loading" animation
 * and then loads the "Stage" scene, while the object spins in place. Start sets both text labels
 * through the two display helpers, which look up their TextMesh by object name on every call.
 */
using UnityEngine;
using System.Collections;
using System;


[Serializable]
public class Ball_Script : MonoBehaviour {
	
	public virtual IEnumerator Start () {
		// Clears the hint first, so any "Selected" value not matched below (e.g. 3) leaves the
		// hint empty.
		MessageDispHint("");
		
		if ((PlayerPrefs.GetInt("Selected") == 0))
		{
			MessageDispHint("画面を傾けた方向に\nボールがころがるよ");
		}
		else
		{
			if ((PlayerPrefs.GetInt("Selected") == 1))
			{
				MessageDispHint("《ヒント》\nタイトル画面でも\nボールころがります");
			}
			else
			{
				if ((PlayerPrefs.GetInt("Selected") == 2))
				{
					MessageDispHint("《ヒント》\n基本は水平\n傾けるのは少しだけ");
				}
				else
				{
					if ((PlayerPrefs.GetInt("Selected") == 6))
					{
						MessageDispHint("《ヒント》\nタイトル画面でボールの\nスピードを調整できます");
					}
					else
					{
						if ((PlayerPrefs.GetInt("Selected") == 8))
						{
							MessageDispHint("《ヒント》\n傾けすぎると\nころがり過ぎる");
						}
						else
						{
							if ((PlayerPrefs.GetInt("Selected") == 10))
							{
								MessageDispHint("クリヤで\nタイトル画面に変化が！？");
							}
							else
							{
								if ((PlayerPrefs.GetInt("Selected") == 20))
								{
									MessageDispHint("いよいよファイナル！");
								}
							}
						}
					}
				}
			}
		}
		
		// Five half-second waits give about 2.5 seconds between the hint and the scene change.
		yield return new WaitForSeconds(0.5f);
		MessageDisp("Loading");
		yield return new WaitForSeconds(0.5f);
		MessageDisp("Loading.");
		yield return new WaitForSeconds(0.5f);
		MessageDisp("Loading..");
		yield return new WaitForSeconds(0.5f);
		MessageDisp("Loading...");
		yield return new WaitForSeconds(0.5f);
		MessageDisp("Loading....");
		Application.LoadLevel("Stage");
	}
	
	public virtual void  Update (){
		// Turns around Y at 150 degrees per second, scaled by frame time so the speed does not
		// depend on frame rate.
		transform.Rotate(new Vector3(0, -150, 0)*Time.deltaTime);
	}
	
	public virtual void  MessageDisp ( object  messageText  ){
		GameObject go = null;
		go = GameObject.Find("MessageLabel");
		TextMesh tm = null;
		tm = (TextMesh)go.GetComponent("TextMesh");
		// A non-string argument makes this cast throw.
		tm.text = (string)messageText;
	}
	
	public virtual void  MessageDispHint ( object  messageText  ){
		GameObject go = null;
		go = GameObject.Find("MessageLabelHint");
		TextMesh tm = null;
		tm = (TextMesh)go.GetComponent("TextMesh");
		tm.text = (string)messageText;
	}
	
	public virtual void Main() {}
}
