/*
 * When this object's trigger touches anything not tagged as one of the three arrows, it records
 * its parent block in the grid, requests a new block and destroys the parent.
 */
using System;
using UnityEngine;

[Serializable]
public class CollissionDetection : MonoBehaviour
{
	public BlockInstantiation blockInstantiation;

	public Transform parent;

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider collider)
	{
		// The static arrayInsertion flag lets only the first qualifying contact insert; later
		// contacts are ignored while it stays true.
		if (!BlockInstantiation.arrayInsertion && collider.tag != "Left Arrow" && collider.tag != "Right Arrow" && collider.tag != "Top Arrow")
		{
			BlockInstantiation.arrayInsertion = true;
			parent = transform.parent;
			blockInstantiation = new BlockInstantiation();
			blockInstantiation.SetArray(parent);
			BlockInstantiation.timeOver = false;
			BlockInstantiation.dropped = true;
			BlockInstantiation.dropDown = false;
			BlockInstantiation.createBlock = true;
			UnityEngine.Object.Destroy(parent.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
