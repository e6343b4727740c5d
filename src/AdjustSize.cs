/*
 * Fits the board to the player's chosen grid size when the scene starts. It finds the objects
 * tagged Border, Plane and Base, scales each by UserPrefs.matrixSize / smallestGrid, and gives the
 * border and plane the texture for that size from gridSize. For sizes 3, 4 and 5 it then recentres
 * the three objects and sets this object's camera field of view.
 */
using UnityEngine;
							
public class AdjustSize : MonoBehaviour
{
	public Texture three_three;
	public Texture four_four;
	public Texture five_five;
	public int smallestGrid;
	public Texture[] gridSize;
	private GameObject planeGO;
	private GameObject borderGO;
	private Transform plane;
	private Transform border;
	private Transform basee;
	private Vector3 borderScale;
	private Vector3 planeScale;
	private Vector3 baseScale;

	public AdjustSize()
	{
		gridSize = new Texture[smallestGrid];
	}

	// Use this for initialization
	void  Start (){
		borderGO = GameObject.FindGameObjectWithTag("Border");
		border = borderGO.transform;
		planeGO = GameObject.FindGameObjectWithTag("Plane");
		plane = planeGO.transform;
		basee = GameObject.FindGameObjectWithTag("Base").transform;
		// With smallestGrid 3 and matrixSize 5, a scale x of 3 becomes 3 / 3 * 5 = 5.
		borderScale = border.localScale / smallestGrid * UserPrefs.matrixSize;
		// Only x and y grow, so the plane and base keep their depth.
		planeScale = new Vector3(plane.localScale.x / smallestGrid * UserPrefs.matrixSize, plane.localScale.y / smallestGrid * UserPrefs.matrixSize, plane.localScale.z);
		baseScale = new Vector3(basee.localScale.x / smallestGrid * UserPrefs.matrixSize, basee.localScale.y / smallestGrid * UserPrefs.matrixSize, basee.localScale.z);
		// Index is matrixSize - smallestGrid, so with smallestGrid 3 a 4x4 grid uses gridSize[1];
		// matrixSize must lie within gridSize's range.
		borderGO.renderer.material.mainTexture = gridSize[UserPrefs.matrixSize - smallestGrid];
		planeGO.renderer.material.mainTexture = gridSize[UserPrefs.matrixSize - smallestGrid];
		border.localScale = borderScale;
		plane.localScale = planeScale;
		basee.localScale = baseScale;
		// The centre moves to (n - 1) / 2: 1 for 3, 1.5 for 4, 2 for 5. Other sizes keep their
		// position and field of view.
		if(UserPrefs.matrixSize == 3)
		{
			camera.fieldOfView = 44;
			plane.position = new Vector3(1, plane.position.y, 1);
			border.position = new Vector3(1, border.position.y, 1);
			basee.position = new Vector3(1, basee.position.y, 1);
		}
		else if(UserPrefs.matrixSize == 4)
		{
			camera.fieldOfView = 45;			
			plane.position = new Vector3(1.5f, plane.position.y, 1.5f);	
			border.position = new Vector3(1.5f, border.position.y, 1.5f);	
			basee.position = new Vector3(1.5f, basee.position.y, 1.5f);			
		}
		else if(UserPrefs.matrixSize == 5)
		{
			camera.fieldOfView = 45;			
			plane.position = new Vector3(2, plane.position.y, 2);
			border.position = new Vector3(2, border.position.y, 2);			
			basee.position = new Vector3(2, basee.position.y, 2);			
		}
	}
}
