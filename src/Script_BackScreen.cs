/*
 * Empty behaviour with no logic.
 */
using UnityEngine;
using System;


[Serializable]
public class Script_BackScreen : MonoBehaviour {
	
	public virtual void Start() {}
	
	public virtual void Update() {}
	
	public virtual void Main() {}
}
