/*
 * While BlockInstantiation.rotate holds, turns the object about a vertical axis through (1,0,1)
 * and clears rotateShape.
 */
using UnityEngine;

[System.Serializable]
public class RotateShape : MonoBehaviour {
	
	private float timer;
	
	public void Start () 
	{
		// At 60 degrees per second, 1.492 s is about 89.5 degrees.
		timer = 1.492f;
	}
	
	public void Update () 
	{
		if(BlockInstantiation.rotate == true)
		{
		if(timer >=0)
		{		
		transform.RotateAround(new Vector3(1,0,1),Vector3.up,60 * Time.deltaTime);
		timer = timer - Time.deltaTime;
		}
		if(timer <0)
		{
		    timer = 1.492f;
			BlockInstantiation.rotateShape = false;
		}
		}
	}
}
