/*
 * Colours the object with one of six colour materials loaded from Resources. The middle mouse
 * button cycles the colour, and a "Player" entering the trigger cycles it under a counter.
 */
using UnityEngine;
using System;


[Serializable]
public class Script_ChangeMaterial_Stage : MonoBehaviour {
	
	private Material[] materials;
	
	private int index;
	
	/// <summary>
	/// Starting at 0.5, above the 0.3 limit, makes the first player entry change colour at once.
	/// </summary>
	public float deltatimeVal;
	
	public Script_ChangeMaterial_Stage() {
		deltatimeVal = 0.5f;
	}
	
	public virtual void  Start (){
		materials = new Material[6];
		materials[0] = (Material)Resources.Load("Color/Blue", typeof(Material));
		materials[1] = (Material)Resources.Load("Color/Green", typeof(Material));
		materials[2] = (Material)Resources.Load("Color/Pink", typeof(Material));
		materials[3] = (Material)Resources.Load("Color/Red", typeof(Material));
		materials[4] = (Material)Resources.Load("Color/Sky", typeof(Material));
		materials[5] = (Material)Resources.Load("Color/Yellow", typeof(Material));
		// index starts at 0, so the first colour is Blue.
		renderer.material = materials[index];		
	}
	
	public virtual void  Update (){
		if (Input.GetMouseButtonDown(2))
		{
			index++;
			// Wraps around: after index 5 it goes back to 0.
			if (index > materials.Length - 1)
			{
				index = 0;
			}
			renderer.material = materials[index];
		}
	}
	
	public virtual void  OnTriggerEnter ( Collider myTrigger  ){
		if (myTrigger.tag == "Player")
		{
			if (deltatimeVal < 0.3f)
			{
				// Each entry adds only one frame's time; at 0.02 s per frame it takes about 15
				// entries to reach 0.3 before the colour changes again.
				deltatimeVal = deltatimeVal + Time.deltaTime;
			}
			else
			{
				deltatimeVal = 0;
				index++;
				if (index > materials.Length - 1)
				{
					index = 0;
				}
				renderer.material = materials[index];
			}
		}	
	}
	
	public virtual void Main() {}
}
