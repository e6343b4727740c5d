/*
 * Records once, at Start, where this object's world position falls on screen through the main
 * camera.
 */
using System;
using UnityEngine;

[Serializable]
public class DropBar : MonoBehaviour
{
	public Vector3 newPosition;

	public virtual void Start()
	{
		newPosition = Camera.mainCamera.WorldToScreenPoint(transform.position);
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
