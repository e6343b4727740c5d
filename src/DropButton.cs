/*
 * A drag-down control: a mouse press or first touch that hits an object tagged DropDown starts a
 * drag, and moving the pointer down pulls this object down. Pulling it far enough zeroes
 * BlockInstantiation.seconds, and releasing lets it creep back up.
 */
using System;
using UnityEngine;

[Serializable]
public class DropButton : MonoBehaviour
{
	public Vector3 lastPosition;

	public Vector3 newPosition;

	public Ray ray;

	public RaycastHit hit;

	public bool clicked;

	public bool droped;

	public float temps;

	public Vector3 startPosition;

	public Vector3 tempPosition;

	public virtual void Start()
	{
		startPosition = transform.position;
		tempPosition = Camera.mainCamera.WorldToScreenPoint(transform.position);
	}

	public virtual void Update()
	{
		// Runs before this frame's input is read, so dragging uses the clicked state set on
		// earlier frames.
		DropDown();
		// A drop reported elsewhere clears the flag and puts the button back at its start at once.
		if (BlockInstantiation.dropped)
		{
			BlockInstantiation.dropped = false;
			clicked = false;
			droped = false;
			transform.position = startPosition;
		}
		if (Input.GetMouseButtonDown(0))
		{
			lastPosition = Input.mousePosition;
			ray = Camera.mainCamera.ScreenPointToRay(lastPosition);
			if (Physics.Raycast(ray, out hit, float.PositiveInfinity) && hit.collider.tag == "DropDown")
			{
				clicked = true;
				temps = Time.time;
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			clicked = false;
		}
		else if (Input.touchCount > 0)
		{
			if (Input.touches[0].phase == TouchPhase.Began)
			{
				lastPosition = Input.touches[0].position;
				ray = Camera.mainCamera.ScreenPointToRay(lastPosition);
				if (Physics.Raycast(ray, out hit, float.PositiveInfinity) && hit.collider.tag == "DropDown")
				{
					clicked = true;
					temps = Time.time;
				}
			}
			else if (Input.touches[0].phase == TouchPhase.Ended)
			{
				clicked = false;
			}
		}
	}

	public virtual void DropDown()
	{
		// The button moves only once 0.08 seconds have passed since the press or the last accepted
		// step.
		if (clicked && !(Time.time - temps <= 0.08f))
		{
			newPosition = Camera.mainCamera.WorldToScreenPoint(transform.position);
			newPosition.y = Input.mousePosition.y;
			// Screen y grows upward, so only a pointer lower than the last accepted one moves the
			// button.
			if (!(newPosition.y >= lastPosition.y))
			{
				lastPosition = newPosition;
				temps = Time.time;
				// The button is clamped one eighth of the screen height below its start, 100
				// pixels on an 800-pixel screen; reaching that point zeroes seconds and plays the
				// sound once per drag.
				if (!(newPosition.y > tempPosition.y - Screen.height * 0.125f))
				{
					if (!droped)
					{
						droped = true;
						((SoundManager)BlockInstantiation.soundManagerObject.GetComponent(typeof(SoundManager))).dropButtonSound();
					}
					BlockInstantiation.seconds = 0;
					newPosition.y = tempPosition.y - Screen.height * 0.125f;
					newPosition = Camera.mainCamera.ScreenToWorldPoint(newPosition);
					transform.position = newPosition;
				}
				else
				{
					newPosition = Camera.mainCamera.ScreenToWorldPoint(newPosition);
					transform.position = newPosition;
				}
			}
		}
		else if (!clicked && !(BlockInstantiation.seconds <= 0) && !(transform.position.y >= startPosition.y))
		{
			droped = false;
			Vector3 position = transform.position;
			// Once released, while seconds is above zero, the button rises 0.005 world units per
			// frame and snaps to its start when it gets there.
			position.y = transform.position.y + 0.005f;
			transform.position = position;
			if (!(transform.position.y < startPosition.y))
			{
				transform.position = startPosition;
			}
		}
	}

	public virtual void Main()
	{
	}
}
