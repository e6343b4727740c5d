/*
 * Runs a falling-block puzzle on an n by n grid. It spawns a shape above the grid and lets the
 * player drag it by mouse or touch and turn it with on-screen arrows while a per-level countdown
 * runs, then drops it once time is up. Update drives this each frame through CreateObject, the
 * GetScreenPosition input coroutine, and then either movement or the drop. SetArray records a
 * landed shape in positionArray and shows the matching grid cubes; CheckForDestruction,
 * resetObjects and adjustLevel then clear full layers, shift the layers above, score and level up.
 * Most state lives in static fields that Start resets.
 */
using UnityEngine;
using System.Collections;
 
public class BlockInstantiation : MonoBehaviour{

public Transform diagonalPrefab;
public Transform cubePrefab;
public Transform LPrefab;
public Transform triplePrefab;
public Transform triple2Prefab;
public Transform medalPrefab;
public Transform bigLPrefab;
public Transform zigzagPrefab;
public Transform doublePrefab;
public Transform singlePrefab;
public Transform fourPrefab;
public Transform cubeSPrefab;
private string timeString;
private TextMesh textMesh;
private Color color;
private int count;
public static bool rotateBottom=true;
public static bool rotateRight=true;
public static bool checkk=true;
/// <summary>
/// Gate for CreateObject: when true, the next Update spawns a new shape and clears the flag, and
/// nothing spawns until it is set true again.
/// </summary>
public static bool createBlock=true;
public static GameObject cube;
public static GameObject mainCube;
private bool destroy=false;
private float maxX;
private float minX;
private float minY;
private float maxY;
private float maxZ;
private float minZ;
private float startX;
private float startY;
private float endX;
private float endY;
private Vector2 touchStart;
private Vector2 touchStart2;
private Vector2 touchEnd;
private Vector2 minBoundary;
private Vector2 maxBoundary;
private Vector3 blockPos;
private Vector3 oldBlockPos;
/// <summary>
/// Height of the one shadow layer built in Start; shadow tiles are found by names that embed this
/// value, so it must not change after Start.
/// </summary>
public static int shadowY;
public static GameObject shadowMain;
public static GameObject cubeShadow;
public Transform shadowPrefab;
/// <summary>
/// Occupancy grid indexed [layer y, x, z], holding 1 for a settled cube and 0 for empty; Start
/// recreates it with 10 layers sized by the current grid size.
/// </summary>
public static int[,,] positionArray = new int[10, UserPrefs.matrixSize, UserPrefs.matrixSize];
private Vector3 blockPreviousPos;
private Camera camera1;
private int rotation;
private string rotationAxis;
private Vector3 temps;
private int lowerLimit=0;
/// <summary>
/// Highest valid x or z cell index; with lowerLimit 0 the playable range is 0 to matrixSize-1, for
/// example 0 to 3 on a 4 by 4 grid.
/// </summary>
private int upperLimit = UserPrefs.matrixSize-1;
public TimerRoll timerRoll;
private GameObject leftArrow;
private GameObject rightArrow;
private GameObject topArrow;
private GameObject bottomArrow;
public Quaternion tempRotation;
/// <summary>
/// Orientation the shape had before the current turn; Rotation slerps from it, so it must equal the
/// shape's real rotation whenever a turn starts.
/// </summary>
public Quaternion blockOldRotation;
public Quaternion blockNewRotation;
public Quaternion leftArrowRotation;
public Quaternion rightArrowRotation;
public Quaternion topArrowRotation;
public static GameObject soundManagerObject;
public GameObject pauseButton;
public GameObject nextShapeImage; 
public GameObject currentShape;
public int nextShape=0;
public Texture diagonalImage;
public Texture squareImage;
public Texture tripleImage;
public Texture triple2Image;
public Texture stageImage;
public Texture doubleImage;
public Texture singleImage;
public Texture bigLImage;
public Texture biggerLImage;
public Texture biggestLImage;
public Texture zigzagImage;
public Texture lshapeImage;
public Texture fourImage;
public Texture four2Image;
public Texture four3Image;
public Texture fiveImage;
public Texture five2Image;
private bool touchDown;
private bool moveBlock;
/// <summary>
/// Seconds left before the current shape falls; Countdown takes 0.1 from it every tenth of a second
/// and LevelSettings refills it per level.
/// </summary>
public static float seconds=25;
public static bool dropDown;
private bool blockIsRotating;
private bool rotateBlock;
public static bool rotate;
public static bool timeOver=false;
public Material currentMaterial;
public Material currentMaterialPink;
public Material currentMaterialBlue;
public Material currentMaterialOrange;
public Material currentMaterialYellow;
public static bool gameOver=false;
public static bool destroyed=false;
public static bool rotateTopArrow=false;
public static bool rotateBottomArrow=false;
public static bool rotateRightArrow=false;
public static bool rotateLeftArrow=false;
public static bool rotateShape=false;
public static bool rotateBorder=false;
public static bool arrayInsertion=false;
public static bool pauseGame=false;
public static bool dropped=false;
/// <summary>
/// Selects which of the four position mappings SetArray uses when it writes a landed shape into the
/// grid.
/// </summary>
public static int rotationCount=0;
public static int destructedRows=0;
/// <summary>
/// Layer most recently cleared by DestroyObjects, or 100 after Start when none has been cleared
/// yet.
/// </summary>
public static int destroyingRow=100;
public static int score=0;
public static int counter=0;
public static int gameLevel;
public GameRotation rotateGame;
public GameOverMenu gameOverScript;
public PauseMenu1 pauseMenuscript;

/// <summary>
/// Resets every static so a new game does not inherit values from an earlier one, then builds the
/// hidden grid cubes and shadows and spawns the first shape.
/// </summary>
public void Start () {
	counter=0;
	seconds=25;
	destroyingRow=100;
	destructedRows=0;
	rotationCount=0;
	score=0;
	gameLevel=UserPrefs.level;
	upperLimit = UserPrefs.matrixSize-1;
	// A static field initializer runs only once per type load, so the array is rebuilt here to
	// pick up the grid size chosen for this game.
	positionArray= new int[10, upperLimit+1, upperLimit+1];
	checkk = true;
	pauseGame = false;
	timeOver = false;
	createBlock=true;
	gameOver=false;
	destroyed=false;
	rotateTopArrow=false;
	rotateBottomArrow=false;
	rotateRightArrow=false;
	rotateLeftArrow=false;
	rotateShape=false;
	rotateBorder=false;
	arrayInsertion=false;
	dropDown=false;
	rotate=false;
	rotateRight=true;
	UserPrefs.isRevive = false;
	timerRoll = new TimerRoll();
	leftArrow=GameObject.FindGameObjectWithTag("Left Arrow");
	rightArrow=GameObject.FindGameObjectWithTag("Right Arrow");
	topArrow=GameObject.FindGameObjectWithTag("Top Arrow");
	bottomArrow=GameObject.FindGameObjectWithTag("Bottom Arrow");
	pauseButton=GameObject.FindGameObjectWithTag("Pause Button");
	soundManagerObject=GameObject.Find("SoundManager");
	mainCube=GameObject.Find("MainCube");     
	gameOverScript = (GameOverMenu)GetComponent("GameOverMenu");
	rotateGame = (GameRotation)gameObject.GetComponent("GameRotation");
	pauseMenuscript =(PauseMenu1)pauseButton.GetComponent("PauseMenu1");
                       
	camera1 = Camera.mainCamera;
	
	// On the 3 by 3 grid, an action completion is reported to an external plugin.
	if(UserPrefs.matrixSize==3)
	TapjoyPlugin.ActionComplete("YOUR_TAPJOY_ACTION_ID_SMALL_GRID");
	
	ZeroArray();
	// Builds 10 layers of matrixSize squared cubes; the prefab's material is swapped before each
	// layer is instantiated, so every layer is created with its own colour.
	for(int i=0;i<10;i++){
	switch(i){
	case 0: cubeSPrefab.transform.renderer.material=currentMaterialPink; break;
	case 1: cubeSPrefab.transform.renderer.material=currentMaterialOrange; break;
	case 2: cubeSPrefab.transform.renderer.material=currentMaterialBlue; break;
	case 3: cubeSPrefab.transform.renderer.material=currentMaterialYellow; break;
	case 4: cubeSPrefab.transform.renderer.material=currentMaterialPink; break;
	case 5: cubeSPrefab.transform.renderer.material=currentMaterialOrange; break;
	case 6: cubeSPrefab.transform.renderer.material=currentMaterialBlue; break;
	case 7: cubeSPrefab.transform.renderer.material=currentMaterialPink; break;
	case 8: cubeSPrefab.transform.renderer.material=currentMaterialPink; break;
	case 9: cubeSPrefab.transform.renderer.material=currentMaterialPink; break;
	}
	for(int y=0;y<=upperLimit;y++)
	{
		for(int z=0;z<=upperLimit;z++)
		{		
			// Each cube sits at (x, layer, z) and is named after those coordinates; SetArray,
			// DestroyObjects and the shift methods find it by that name with FindChild. All cubes
			// start hidden.
			cube = ((Transform)Instantiate(cubeSPrefab, new Vector3(y, i, z),Quaternion.identity)).gameObject;
			cube.name="Cube"+"x"+y+"y"+i+"z"+z;
			cube.transform.parent=mainCube.transform;
			cube.active=false;
		}
	}
	}
	
	//Shadow Instantiate
	shadowY=8;
	// One hidden shadow tile per grid column at height shadowY; BlockMovement shows the tiles that
	// lie under the moving shape.
	shadowMain=GameObject.Find("shadowMain");
	for(int k=lowerLimit;k<=upperLimit;k++)
	{
		for(int l=lowerLimit;l<=upperLimit;l++)
		{	
			cubeShadow=((Transform)Instantiate(shadowPrefab, new Vector3(k, shadowY, l),Quaternion.identity)).gameObject;			
			cubeShadow.name="Shadow"+"x"+k+"y"+shadowY+"z"+l;
			cubeShadow.transform.parent=shadowMain.transform;
			cubeShadow.active=false;
		}
	}
	
	// Picks the first nextShape and sets seconds for the level before CreateObject uses them; for
	// levels 1 to 12 this replaces the 25 set above.
	LevelSettings();
	nextShapeImage=GameObject.Find("New Block");
	CreateObject();

}
 
/// <summary>
/// Clears all 10 layers of the occupancy grid; positionArray must already be sized, since the loops
/// run up to upperLimit.
/// </summary>
public void ZeroArray(){
	for(int x=0;x<10;x++)
	{
		for(int y=0;y<=upperLimit;y++)
		{
			for(int z=0;z<=upperLimit;z++)
				positionArray[x, y, z] =0;
		}
	}
}

/// <summary>
/// Escape freezes time and opens the pause menu. While the game is neither over nor paused, each
/// frame may spawn a shape and reads input, then either drops the shape once the countdown has
/// ended or lets it be dragged and turned.
/// </summary>
public void Update () {
	
	if(Input.GetKeyDown(KeyCode.Escape))
	{
		Time.timeScale=0;
		pauseGame = true;
		pauseMenuscript.enabled = true;
	}
	
	if(gameOver)
	{
		// Once the game is over, only the game-over menu is enabled and no input or movement is
		// processed.
		gameOverScript.enabled = true;
	}
	else{
	if(!pauseGame)
	{
		CreateObject();

		// A new input coroutine starts every frame. Most finish at once, but one that waits on
		// Rotation keeps running across frames, and blockIsRotating prevents a second turn from
		// starting meanwhile.
		StartCoroutine(GetScreenPosition());
		//Block Movement
		if(seconds<=0 && timeOver)			
		{      
		  //Adjust Block Boundaries
			if(!CheckBoundary())
				LimitToBoundary();
			
			// When time is up, the shape is pulled back inside the grid and the arrows are hidden
			// before it falls.
			leftArrow.active=false;
			rightArrow.active=false;
			topArrow.active=false;
			bottomArrow.active=false;
			
		    //Drop Cube Down
			DropBlock();
		}
		else
		{
			// While time remains, the shape follows the pointer, its extents are refreshed and the
			// arrows are placed around it.
			BlockMovement();
			CheckBoundary();
			AdjustArrows();		
		}	
	}
	}


}

//Get Screen Position
public IEnumerator GetScreenPosition(){
		// Reads one press and one release per frame from the mouse, or from touches when the mouse
		// was not released this frame. A press is classified by the tag of the raycast hit, and
		// the release acts on that classification.
		Ray ray = new Ray();
		RaycastHit hit;
		
		//Touch
		if(Input.GetMouseButtonDown(0))
		{		
			startX = Input.mousePosition.x;
			startY = Input.mousePosition.y;
			
		    touchStart = new Vector2(startX, startY);	
			
			
			// The right, left and top arrows arm a turn about Y, Z and X, the bottom arrow arms a
			// whole-game rotation, and any other tagged hit except DropDown starts a drag.
			ray = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, Mathf.Infinity))
			{
				if(hit.collider.tag=="Untagged")
					Debug.Log("collide to plane");
				else if(hit.collider.gameObject.tag == "Right Arrow"){
					rotateBlock = true;
					rotationAxis = "Y";
				}
				else if(hit.collider.tag == "Left Arrow")
				{
					rotateBlock = true;
					rotationAxis = "Z";
				}
				else if(hit.collider.tag == "Top Arrow")
				{
					rotateBlock = true;
					rotationAxis = "X";
				}
				else if(hit.collider.tag == "Bottom Arrow"){
					if(!rotate)
						rotate = true;
				}
				else if(hit.collider.tag != "DropDown")
				{
					moveBlock = true;
				}						 	
			}
		}
		
		//Touch Release
		if(Input.GetMouseButtonUp(0))
		{
			endX = Input.mousePosition.x;
			endY = Input.mousePosition.y;
			
			touchEnd = new Vector2(endX, endY);
			
			// A release always ends the drag. A tap that did not move the pointer fires neither
			// kind of rotation, because touchEnd then equals touchStart.
			touchDown = true;
			moveBlock = false;
			if(rotateBlock && touchEnd!=touchStart )
			{
				rotateBlock = false;
				if(!blockIsRotating)
				{
						// Waits for the turn animation, then refreshes the extents, brings the
						// shape back into its allowed height band and moves the arrows to match.
						yield return StartCoroutine(Rotation());
		 		  		CheckBoundary();
		 		  		AdjustBlock();
		 		  		AdjustArrows();	
				}
													
			}
			else if(rotate && touchEnd!=touchStart && !dropDown)
			{
				// A rightward swipe clears rotateRight; the game rotation itself runs on the
				// GameRotation component, and only while rotateBottom is true.
				if(touchStart.x<touchEnd.x)
					rotateRight=false;
				if(rotateBottom)
					rotateGame.StartCoroutine(rotateGame.Rotation());
				rotate = false;
			}
		}
		else	//Touch
		if(Input.touchCount>0)
		{
			// Each touch is handled like the mouse path above, with Began acting as the press and
			// Ended as the release.
			foreach(Touch x in Input.touches)
			{
				if(x.phase == TouchPhase.Began)		
				{
					startX = x.position.x;
					startY = x.position.y;

					touchStart = new Vector2(startX, startY);	
					
					
					ray = Camera.mainCamera.ScreenPointToRay(x.position);
					if(Physics.Raycast(ray, out hit, Mathf.Infinity))
					{
						if(hit.collider.tag=="Untagged")
							Debug.Log("collide to plane");				
						else if(hit.collider.tag == "Right Arrow"){
							rotateBlock = true;
							rotationAxis = "Y";
						}					
						else if(hit.collider.tag == "Left Arrow")
						{
							rotateBlock = true;
							rotationAxis = "Z";
						}
						else if(hit.collider.tag == "Top Arrow")
						{
							rotateBlock = true;
							rotationAxis = "X";
						}
						else if(hit.collider.tag == "Bottom Arrow"){
							if(!rotate)
								rotate = true;
						}
						else if(hit.collider.tag != "DropDown")
						{
							moveBlock = true;
						}						 	
					}
				}	
			//Touch Release
				if(x.phase == TouchPhase.Ended)
				{
					endX = x.position.x;
					endY = x.position.y;
					
					touchEnd = new Vector2(endX, endY);
					
					touchDown = true;
					moveBlock = false;
					if(rotateBlock && touchEnd!=touchStart)
					{
						rotateBlock = false;
						if(!blockIsRotating)
						{
								yield return StartCoroutine(Rotation());
				 		  		CheckBoundary();
				 		  		AdjustBlock();
				 		  		AdjustArrows();	
						}
															
					}
					else if(rotate && touchEnd!=touchStart && !dropDown)
					{
						if(touchStart.x<touchEnd.x)
							rotateRight=false;
						if(rotateBottom)
							rotateGame.StartCoroutine(rotateGame.Rotation());
						rotate = false;
					}
				}		
			}		
		}
		
		
}

//Rotation after Spin Gesture is Detected
public IEnumerator Rotation(){
     // Turns the shape a quarter turn in world space about the armed axis and animates it. No turn
     // happens while a game rotation, a drag or a drop is active.
     blockIsRotating = true;
     
     //Y-Axis Rotation
	if(rotationAxis == "Y" && !rotate && !moveBlock && !dropDown)
	{
	
		// For the Y and X axes a leftward swipe (start x greater than end x) gives +90 degrees;
		// for Z the sign comes from vertical movement instead.
		if(touchStart.x>touchEnd.x)
			currentShape.transform.Rotate(0, 90, 0, Space.World);
		else
			currentShape.transform.Rotate(0, -90, 0, Space.World);

		// The target orientation is read after the instant Rotate, and the loop below then replays
		// the change starting from blockOldRotation.
		blockNewRotation = currentShape.transform.rotation;
		
		var t = 0.0f;
		// t grows by 8 times the frame time, so the animation lasts about an eighth of a second,
		// roughly 8 frames at 60 frames per second.
		while( t <= 1.0f )
		{
			currentShape.transform.rotation = Quaternion.Slerp(blockOldRotation, blockNewRotation, t);
	   	 	yield return null;
	    	t += Time.deltaTime * 8;
		}
		
		// Snaps to the exact target, because the loop stops as soon as t passes 1, and its last
		// slerp used a t at or below 1.
		currentShape.transform.rotation = blockNewRotation;	
		
		//Adjust Block Boundaries	
		if(!CheckBoundary())
			LimitToBoundary();
		
		
		// Stores the new orientation as the base for the next turn and disarms the axis so that a
		// later release cannot repeat the turn.
		blockOldRotation = blockNewRotation;
		rotationAxis = string.Empty;			
	}
	//X-Axis Rotation
	else if(rotationAxis == "X" && !rotate && !moveBlock && !dropDown)
	{

		if(touchStart.x>touchEnd.x)
			currentShape.transform.Rotate(90, 0, 0, Space.World);
		else
			currentShape.transform.Rotate(-90, 0, 0, Space.World);

		blockNewRotation = currentShape.transform.rotation;
		
		var t = 0.0f;
		while( t <= 1.0f )
		{
			currentShape.transform.rotation = Quaternion.Slerp(blockOldRotation, blockNewRotation, t);
	   	 	yield return null;
	    	t += Time.deltaTime * 8;
		}
		
		currentShape.transform.rotation = blockNewRotation;		
		//Adjust Block Boundaries
		if(!CheckBoundary())
			LimitToBoundary();
				
		blockOldRotation = blockNewRotation;
		rotationAxis = string.Empty;	
		
	}
	//Z-Axis Rotation
	else if(rotationAxis == "Z" && !rotate && !moveBlock && !dropDown)	
	{

		if(touchStart.y>touchEnd.y)
			currentShape.transform.Rotate(0, 0, 90, Space.World);
		else
			currentShape.transform.Rotate(0, 0, -90, Space.World);
			
		blockNewRotation = currentShape.transform.rotation;
		
		var t = 0.0f;
		while( t <= 1.0f )
		{
			currentShape.transform.rotation = Quaternion.Slerp(blockOldRotation, blockNewRotation, t);
	   	 	yield return null;
	    	t += Time.deltaTime * 8;
		}
		
		currentShape.transform.rotation = blockNewRotation;		
		//Adjust Block Boundaries
		if(!CheckBoundary())
			LimitToBoundary();
		
				
		blockOldRotation = blockNewRotation;
		rotationAxis = string.Empty;
	}
	
	(soundManagerObject.GetComponent(typeof(SoundManager)) as SoundManager).blockRotationSound();
	// The sound plays and the guard clears even when none of the branches ran.
	blockIsRotating = false;	
}

//Block Movement
public void BlockMovement(){
		// Drags only while time remains and no turn is armed. The pointer's screen x and y replace
		// the shape's own while its depth from the camera is kept, so the shape follows the
		// pointer at its current distance.
		if(moveBlock && !timeOver && !rotateBlock && !rotate)
		{
			blockPos = Camera.mainCamera.WorldToScreenPoint(currentShape.transform.position);
						
			blockPos.x = Input.mousePosition.x;
			blockPos.y = Input.mousePosition.y;
			
			blockPos = Camera.mainCamera.ScreenToWorldPoint(blockPos); 
			
			// The pivot is clamped to the grid first; CheckShape then narrows the limits for
			// shapes whose cubes reach past the pivot.
			if(blockPos.x<lowerLimit)
				blockPos.x=lowerLimit;
			if(blockPos.x>upperLimit)
				blockPos.x=upperLimit;
				
			if(blockPos.z<lowerLimit)
				blockPos.z=lowerLimit;
			if(blockPos.z>upperLimit)
				blockPos.z=upperLimit;
			
			CheckShape();
				
						
			// The shape's own height is kept, because the screen-to-world conversion would
			// otherwise move it vertically.
			blockPos.y = currentShape.transform.position.y;
			
			currentShape.transform.position = blockPos; 
			
			//Adjust Block Boundaries
			if(!CheckBoundary())
				LimitToBoundary();
				
				
			// The move sound plays only when the rounded cell changes: a move from x 1.2 to x 1.4
			// stays in cell 1 and makes no sound.
			if(Mathf.Round(blockPos.x) != oldBlockPos.x || Mathf.Round(blockPos.z) != oldBlockPos.z)
			{
				(soundManagerObject.GetComponent(typeof(SoundManager)) as SoundManager).blockRotationSound();
				oldBlockPos.x = Mathf.Round(blockPos.x);
				oldBlockPos.z = Mathf.Round(blockPos.z);
			}			     
		}
		
		//Turning OFF Shadow
		for(int x=lowerLimit;x<=upperLimit;x++)
		{
			// All shadow tiles are hidden, then the tile under each child cube is shown again if
			// that cube rounds to a cell inside the grid, so the shadow tracks the shape every
			// frame.
			for(int z=lowerLimit;z<=upperLimit;z++)
			{
				shadowMain.transform.FindChild("Shadow"+"x"+x+"y"+shadowY+"z"+z).active=false;
			}
		}
		
		//Showing Shadow
		foreach(Transform y in currentShape.transform)
		{
			// A child cube that hangs outside the grid gets no shadow, since no tile exists at
			// that position.
			if(Mathf.Round(y.position.x)<=upperLimit && Mathf.Round(y.position.x)>=lowerLimit && Mathf.Round(y.position.z)<=upperLimit && Mathf.Round(y.position.z)>=lowerLimit)
				shadowMain.transform.FindChild("Shadow"+"x"+Mathf.Round(y.position.x)+"y"+shadowY+"z"+Mathf.Round(y.position.z)).active=true;
		}
		
		
}

//Adjust Block
public void AdjustBlock(){
	// Needs minY and maxY from a CheckBoundary call made just before, which resets them. Keeps the
	// shape's height between about 8.5 and 11.5.
	foreach(Transform y in currentShape.transform)
	{
		if(y.position.y>maxY)
		{
			maxY = y.position.y;
		}
		if(y.position.y<minY)
		{
			minY = y.position.y;
		}
	}
	
	//Scooping Up Block
	if(maxY>11 && minY>9)
	{
		// When the whole shape sits high (top above 11 and bottom above 9), it is lowered so its
		// top is at 11.5; a top at 12 moves it down by 0.5.
		Vector3 pos = currentShape.transform.position;
		pos.y = currentShape.transform.position.y - (maxY-11.5f);
		currentShape.transform.position = pos;
	}
	
	//Injecting Block
	if(currentShape.transform.position.y<minY)
		minY = currentShape.transform.position.y;
		
	// If the lowest cube or the pivot is below 9, the shape is raised so that point sits at 8.5; a
	// bottom at 8 lifts it by 0.5.
	if(minY<9)
	{
		Vector3 pos = currentShape.transform.position;
		pos.y = currentShape.transform.position.y + (8.5f-minY);
		currentShape.transform.position = pos;
	}
}

/// <summary>
/// Places the three arrows around the extents from the last CheckBoundary call, so that call must
/// come first.
/// </summary>
public void AdjustArrows()
{
	leftArrow.transform.position = new Vector3(minX-2, currentShape.transform.position.y, maxZ);
	rightArrow.transform.position = new Vector3(maxX+2, currentShape.transform.position.y, minZ-1);
	topArrow.transform.position = new Vector3(currentShape.transform.position.x, maxY+1.9f, currentShape.transform.position.z);
	
	// Near the far x edge the right arrow moves closer in. On the 5 by 5 grid, a shape at x 0 or
	// less brings the left arrow closer. Tall shapes bring the top arrow down.
	if(maxX>=4)
		rightArrow.transform.position = new Vector3(maxX+1.25f, currentShape.transform.position.y, minZ-1);
	else if((maxX<=0)&&(upperLimit==4))
		leftArrow.transform.position = new Vector3(minX-1.25f, currentShape.transform.position.y, maxZ);
		
	if(maxY>=13)
		topArrow.transform.position = new Vector3(currentShape.transform.position.x, maxY+1, currentShape.transform.position.z);
}

/// <summary>
/// Shifts the shape back by the amount it overflows on x and z, using extents from CheckBoundary;
/// with upperLimit 2, a maxX of 3 moves it 1 left and a minX of -1 moves it 1 right. Each call
/// corrects only one side per axis.
/// </summary>
public void LimitToBoundary(){
		Vector3 pos;
		if(maxX>upperLimit)
		{
			pos = currentShape.transform.position;
			pos.x = currentShape.transform.position.x - (maxX-upperLimit);
			currentShape.transform.position = pos;
		}
		else if(minX<lowerLimit)
		{
			pos = currentShape.transform.position;
			pos.x = currentShape.transform.position.x + minX*-1;
			currentShape.transform.position = pos;
		}
		
		if(maxZ>upperLimit)
		{
			pos = currentShape.transform.position;
			pos.z = currentShape.transform.position.z - (maxZ-upperLimit);
			currentShape.transform.position = pos;
		}
		else if(minZ<lowerLimit)
		{
			pos = currentShape.transform.position;
			pos.z = currentShape.transform.position.z + minZ*-1;
			currentShape.transform.position = pos;
		}
}

//Boundary
public bool CheckBoundary(){ 				
	// Recomputes the world-space extents of all child cubes into the fields that AdjustBlock,
	// AdjustArrows and LimitToBoundary read; 100 and -100 are start values that any grid position
	// replaces.
	minZ = minX = minY = 100;
	maxX = maxZ = maxY = -100;	                                                   
	foreach(Transform y in currentShape.transform )
	{         
		if(y.position.x < minX)
		{
			minX = y.position.x;
		}
		if(y.position.z < minZ)
		{
			minZ = y.position.z;
		}
		if(y.position.x > maxX)
		{
			maxX = y.position.x;
		}
		if(y.position.z > maxZ)
		{
			maxZ = y.position.z;
		}
		if(y.position.y > maxY)
		{
			maxY = y.position.y;
		}
		if(y.position.y < minY)
		{
			minY = y.position.y;
		}
	}
	
	// Only x and z are tested; height is left to AdjustBlock and the drop. With no children the
	// start values remain and the method returns true.
	if(maxZ>upperLimit ||maxX>upperLimit ||minX<lowerLimit ||minZ<lowerLimit)
		return false;
	else
		return true;
}

//Check Boundary for Unique Shapes
public void CheckShape(){
//Checking Stage Shape
	if(currentShape.tag == "GameObject-Stage")
	{
		//Facing the Door
		if(Mathf.Round(currentShape.transform.eulerAngles.x)==270)
		{
			// Applies extra clamps to blockPos for tagged shapes, chosen from the shape's rounded
			// Euler angles in degrees. For example, a stage shape at x 270 and y 180 keeps its
			// pivot at most at upperLimit-1 in z, one cell in from the edge.
			if(Mathf.Round(currentShape.transform.eulerAngles.y)==180)
			{
				if(blockPos.z>upperLimit-1)
					blockPos.z = upperLimit-1;
			}
			else if(Mathf.Round(currentShape.transform.eulerAngles.y)==0)
			{
				if(blockPos.z<lowerLimit+1)
					blockPos.z = lowerLimit+1;
			}
			else if((Mathf.Round(currentShape.transform.eulerAngles.y)==90) ||(Mathf.Round(currentShape.transform.eulerAngles.y)==270) )
			{
				// At y 90 or 270, the pivot's z is forced to lowerLimit+1 whatever the pointer's
				// position.
				blockPos.z = lowerLimit+1;
			}	
		}
		//Top View
		else if(currentShape.transform.eulerAngles.x == 90)
		{
			if(Mathf.Round(currentShape.transform.eulerAngles.y)==0)
			{
				if(blockPos.z>upperLimit-1)
					blockPos.z = upperLimit-1;
			}
			else if(Mathf.Round(currentShape.transform.eulerAngles.y)==180)
			{
				if(blockPos.z<lowerLimit+1)
					blockPos.z = lowerLimit+1;
			}
			else if((Mathf.Round(currentShape.transform.eulerAngles.y)==90) ||(Mathf.Round(currentShape.transform.eulerAngles.y)==270) )
			{
				blockPos.z = lowerLimit+1;
			}			
		}
	}
	
//Checking Square Shape
	else if(currentShape.tag == "GameObject-Square")
	{
		//Square Aligning Stage Position
		if(Mathf.Round(currentShape.transform.eulerAngles.z)==270)
		{
			// Unity reports Euler angles from 0 to 360, so a turn of -90 degrees reads as 270
			// after rounding.
			if(Mathf.Round(currentShape.transform.eulerAngles.y)==0 ||Mathf.Round(currentShape.transform.eulerAngles.y)==270)
			{
				if(blockPos.z>upperLimit-1)
					blockPos.z = upperLimit-1;
			}
			if(Mathf.Round(currentShape.transform.eulerAngles.y)==90 ||Mathf.Round(currentShape.transform.eulerAngles.y)==180)
			{
				if(blockPos.z<lowerLimit+1)
					blockPos.z = lowerLimit+1;							
			}						
		}
		else if(Mathf.Round(currentShape.transform.eulerAngles.z)==90)
		{
			if(Mathf.Round(currentShape.transform.eulerAngles.y)==180 ||Mathf.Round(currentShape.transform.eulerAngles.y)==270)
			{
				if(blockPos.z<lowerLimit+1)
					blockPos.z = lowerLimit+1;				
			}
			
			if(Mathf.Round(currentShape.transform.eulerAngles.y)==90 ||Mathf.Round(currentShape.transform.eulerAngles.y)==0)
			{
				if(blockPos.z> upperLimit+1)
					blockPos.z = upperLimit+1;							
			}			
					
		}
	}
	
//Checking L Shape
	else if(currentShape.tag == "GameObject-L")
	{
		//L Aligning Stage Position
		if(Mathf.Round(currentShape.transform.eulerAngles.z)==270)
		{
			if(Mathf.Round(currentShape.transform.eulerAngles.y)==0 ||Mathf.Round(currentShape.transform.eulerAngles.y)==270)
			{
				if(blockPos.z>upperLimit-1)
					blockPos.z = upperLimit-1;
			}
			else if(Mathf.Round(currentShape.transform.eulerAngles.y)==90 ||Mathf.Round(currentShape.transform.eulerAngles.y)==180)
			{
				if(blockPos.z<lowerLimit+1)
					blockPos.z = lowerLimit+1;							
			}						
		}
		else if(Mathf.Round(currentShape.transform.eulerAngles.z)==90)
		{
			if(Mathf.Round(currentShape.transform.eulerAngles.y)==180 ||Mathf.Round(currentShape.transform.eulerAngles.y)==270)
			{
				if(blockPos.z<lowerLimit+1)
					blockPos.z = lowerLimit+1;				
			}
			else if(Mathf.Round(currentShape.transform.eulerAngles.y)==90 ||Mathf.Round(currentShape.transform.eulerAngles.y)==0)
			{
				if(blockPos.z> upperLimit-1)
					blockPos.z = upperLimit-1;							
			}			
					
		}
	}

//Checking Zig Zag Shape
	else if(currentShape.tag == "GameObject-ZigZag")
	{
		//facing Left or Right
		if(Mathf.Round(currentShape.transform.eulerAngles.z)==270 ||Mathf.Round(currentShape.transform.eulerAngles.z)==90)
		{
			if(Mathf.Round(currentShape.transform.eulerAngles.y)==0)
			{
				if(blockPos.z>upperLimit-1)
					blockPos.z = upperLimit-1;
			}
			else if(Mathf.Round(currentShape.transform.eulerAngles.y)==90 ||Mathf.Round(currentShape.transform.eulerAngles.y)==270)
			{
				blockPos.z = lowerLimit+1;
			}
			else if(Mathf.Round(currentShape.transform.eulerAngles.y)==180)
			{
				if(blockPos.z<lowerLimit+1)
					blockPos.z = lowerLimit+1;
			}	
		}
	}
	
//Checking Diagonal Shape
	else if(currentShape.tag == "GameObject-Diagonal")
	{
		//facing North
		if(Mathf.Round(currentShape.transform.eulerAngles.z)==0)
		{
			//To North
			if(Mathf.Round(currentShape.transform.eulerAngles.y)==0)
			{
				// Each yaw case for this roll clamps a different pair of sides and keeps the pivot
				// one cell inward on one or both axes.
				if(blockPos.z> upperLimit)
					blockPos.z = upperLimit;
				if(blockPos.x> upperLimit-1)
					blockPos.x = upperLimit-1;								
			}
			//To East
			else if(Mathf.Round(currentShape.transform.eulerAngles.y)==90)
			{
				if(blockPos.z< lowerLimit+1)
					blockPos.z = lowerLimit+1;
				if(blockPos.x> upperLimit)
					blockPos.x = upperLimit;								
			}
			//To South
			else if(Mathf.Round(currentShape.transform.eulerAngles.y)==180)
			{
				if(blockPos.z< lowerLimit)
					blockPos.z = lowerLimit;
				if(blockPos.x< lowerLimit+1)
					blockPos.x = lowerLimit+1;								
			}
			//To West
			else if(Mathf.Round(currentShape.transform.eulerAngles.y)==270)
			{
				if(blockPos.z>upperLimit-1)
					blockPos.z = upperLimit-1;
				if(blockPos.x< lowerLimit)
					blockPos.x = lowerLimit;				
			}	
		}
		//facing East
		else if(Mathf.Round(currentShape.transform.eulerAngles.z)==90)
		{
			//To North
			if(Mathf.Round(currentShape.transform.eulerAngles.y)==0)
			{
				if(blockPos.z> upperLimit-1)
					blockPos.z = upperLimit-1;
				
			}
			//To East
			else if(Mathf.Round(currentShape.transform.eulerAngles.y)==90)
			{
				if(blockPos.x> upperLimit-1)
					blockPos.x = upperLimit-1;								
			}
			//To South
			else if(Mathf.Round(currentShape.transform.eulerAngles.y)==180)
			{
				if(blockPos.z< lowerLimit+1)
					blockPos.z = lowerLimit+1;
			}
			//To West
			else if(Mathf.Round(currentShape.transform.eulerAngles.y)==270)
			{
				if(blockPos.x< lowerLimit+1)
					blockPos.x = lowerLimit+1;				
			}	
		}
		//facing South
		else if(Mathf.Round(currentShape.transform.eulerAngles.z)==180)
		{
			//To North
			if(Mathf.Round(currentShape.transform.eulerAngles.y)==0)
			{
				if(blockPos.z> upperLimit-1)
					blockPos.z = upperLimit-1;
				if(blockPos.x< lowerLimit+1)
					blockPos.x = lowerLimit+1;								
			}
			//To East
			else if(Mathf.Round(currentShape.transform.eulerAngles.y)==90)
			{
				if(blockPos.z> upperLimit-1)
					blockPos.z = upperLimit-1;
				if(blockPos.x> upperLimit-1)
					blockPos.x = upperLimit-1;				
			}
			//To South
			else if(Mathf.Round(currentShape.transform.eulerAngles.y)==180)
			{
				if(blockPos.z< lowerLimit+1)
					blockPos.z = lowerLimit+1;
				if(blockPos.x> upperLimit-1)
					blockPos.x = upperLimit-1;				
			}
			//To West
			else if(Mathf.Round(currentShape.transform.eulerAngles.y)==270)
			{
				if(blockPos.z< lowerLimit+1)
					blockPos.z = lowerLimit+1;
				if(blockPos.x< lowerLimit+1)
					blockPos.x = lowerLimit+1;				
			}	
		}
		//facing West
		else if(Mathf.Round(currentShape.transform.eulerAngles.z)==270)
		{
			//To North
			if(Mathf.Round(currentShape.transform.eulerAngles.y)==0)
			{
				if(blockPos.z> upperLimit-1)
					blockPos.z = upperLimit-1;
				
			}
			//To East
			else if(Mathf.Round(currentShape.transform.eulerAngles.y)==90)
			{
				if(blockPos.x> upperLimit-1)
					blockPos.x = upperLimit-1;								
			}
			//To South
			else if(Mathf.Round(currentShape.transform.eulerAngles.y)==180)
			{
				if(blockPos.z< lowerLimit+1)
					blockPos.z = lowerLimit+1;
			}
			//To West
			else if(Mathf.Round(currentShape.transform.eulerAngles.y)==270)
			{
				if(blockPos.x< lowerLimit+1)
					blockPos.x = lowerLimit+1;				
			}	
		}
	}
}

/// <summary>
/// Snaps the shape to whole x and z cells, marks the drop, hides every shadow and lowers the shape
/// by 7 units per second of frame time. Update calls this every frame once time has run out.
/// </summary>
public void DropBlock(){
	int z;
	int x;
	Vector3 pos=currentShape.transform.position;
	pos.x=Mathf.Round(currentShape.transform.position.x);
	pos.z=Mathf.Round(currentShape.transform.position.z);
	currentShape.transform.position=pos;
	// dropDown stops further block turns and whole-game rotations in the input code.
	dropDown=true;
	
	for(x=0;x<=upperLimit;x++)
	{
		for(z=0;z<=upperLimit;z++)
		{
			shadowMain.transform.FindChild("Shadow"+"x"+x+"y"+shadowY+"z"+z).active=false;
		}
	}
	
	currentShape.transform.Translate(0,-Time.deltaTime*7,0,Space.World);
}

//Seconds Countdown
public void Countdown(){
   
	
	// Invoked every 0.1 s by CreateObject, so 20 seconds last about 200 calls. At zero it cancels
	// its own repetition and sets timeOver, which makes Update start the drop.
	seconds -=.1f;
    
    if(seconds <= 0)
    {
    	CancelInvoke("Countdown");
		timeOver = true;
		arrayInsertion = false;
	 	seconds = 0;
    }
   
	timeString=(seconds).ToString(); 
}

//Destruction
public void CheckForDestruction(){
	// Scans layers 0 to 6. counter reaches matrixSize squared only when every cell of a layer
	// holds 1, because each row's count stops at its first empty cell, and a layer with no filled
	// cell before its first gap is abandoned early.
	for(int y=0;y<7;y++)
	{
		for(int x=0;x<=upperLimit;x++)
		{
			for(int z=0;z<=upperLimit;z++)
			{	
				if(positionArray[y, x, z] ==1)
				{
					counter++;
					destroy = true;
				}
				else
				{
					break;	
				}
			}
			if(!destroy)
			{					
				break;	
			}
		}			
		
		// On a 3 by 3 grid, for example, a layer is cleared when counter reaches 9.
		if(counter==UserPrefs.matrixSize*UserPrefs.matrixSize)
		{
		
			DestroyObjects(y);
			if(UserPrefs.isVibrate == VibrationStatus.on)
				Handheld.Vibrate();
		}
		
		// Both values are reset for each layer, so every layer is judged on its own.
		destroy = false;
		counter =0;		
	}
	
	// Shifting and scoring run once after all layers are checked, so several full layers from one
	// drop are scored together.
	if(destroyed)
	{
		resetObjects();
		adjustLevel();
	}
}

//Destroy Rows
public void DestroyObjects(int y)
{
	// Hides the layer's cubes and zeroes its cells, then counts the layer in destructedRows so
	// that resetObjects can collapse and score it.
	destroyingRow=y;
	destroyed=true;

	for(int x=0;x<=upperLimit;x++)
	{
		for(int z=0;z<=upperLimit;z++)
		{	
			mainCube.transform.FindChild("Cube"+"x"+x+"y"+y+"z"+z).active=false; 
			positionArray[y, x, z] =0;
		}
	}
	
	
	//Destroying Row Sound
	(soundManagerObject.GetComponent(typeof(SoundManager)) as SoundManager).rowDestructionSound();
	
	destructedRows++;
}

/// <summary>
/// Runs one collapse pass per destroyed layer. In each pass, every fully empty layer among layers 0
/// to 5 takes the contents and cube visibility of the layer above, and that layer is then emptied.
/// </summary>
public void resetObjects(){
	for(int num = 0; num<destructedRows;num++)
	{
	
		for(int y=0;y<6;y++)
		{
			for(int x=0;x<=upperLimit;x++)
			{
				for(int z=0;z<=upperLimit;z++)
				{	
					// Counts empty cells the same way CheckForDestruction counts filled ones,
					// stopping each row at its first filled cell.
					if(positionArray[y, x, z] ==0)
						counter++;
					else
					{
						break;	
					}
				}
			}
		
		
			if(counter==UserPrefs.matrixSize*UserPrefs.matrixSize){
		
				for(int x=0;x<=upperLimit;x++)
				{
					for(int z=0;z<=upperLimit;z++)
					{
						positionArray[y, x, z] =positionArray[y+1, x, z];
						positionArray[y+1, x, z] =0;
						
						mainCube.transform.FindChild("Cube"+"x"+x+"y"+y+"z"+z).active=mainCube.transform.FindChild("Cube"+"x"+x+"y"+(y+1)+"z"+z).active;		
						mainCube.transform.FindChild("Cube"+"x"+x+"y"+(y+1)+"z"+z).active=false;
					}
				}
			}
			
			counter =0;		
		}
	}		
	
	// Clearing several layers at once is worth more: layer number num adds matrixSize squared
	// times num, so two layers on a 3 by 3 grid add 9 + 18 = 27.
	for(int num = 1; num<=destructedRows;num++)
		score+=(UserPrefs.matrixSize*UserPrefs.matrixSize)*num;
	
	// Cleared so that the next drop counts its destroyed layers from zero.
	destructedRows=0;		
	(soundManagerObject.GetComponent(typeof(SoundManager)) as SoundManager).resetMainBlockSound();
}

/// <summary>
/// Makes five passes, each moving every layer down by one and overwriting layer 0. Grid values move
/// for layers 0 to 7 and cube visibility for layers 0 to 9, so the top layer's cubes are hidden
/// after each pass.
/// </summary>
public void reviveDestruction(){

	for(int num = 0; num<5;num++)
	{
		// Sets the same flags that DestroyObjects sets, with row 0 as the cleared row.
		destroyingRow=0;
		destroyed=true;
		
		for(int y=0;y<9;y++)
		{
			for(int x=0;x<=upperLimit;x++)
			{
				for(int z=0;z<=upperLimit;z++)
				{	
					if(y<7)
					{
						positionArray[y, x, z] =positionArray[y+1, x, z];
						positionArray[y+1, x, z] =0;
					}
					
					mainCube.transform.FindChild("Cube"+"x"+x+"y"+y+"z"+z).active=mainCube.transform.FindChild("Cube"+"x"+x+"y"+(y+1)+"z"+z).active;		
					mainCube.transform.FindChild("Cube"+"x"+x+"y"+(y+1)+"z"+z).active=false;
				}
			}
		}
	}
		
	//Destroying Row Sound
	(soundManagerObject.GetComponent(typeof(SoundManager)) as SoundManager).rowDestructionSound();
}

/// <summary>
/// Maps score bands of 50 to levels 2 to 12 and never lowers the level, since a band applies only
/// when the current level is not above it; the sound plays only on a real increase. A score of 120
/// at level 2 gives level 3 with a sound, while at level 5 it changes nothing.
/// </summary>
public void adjustLevel(){
	if(score>=50 && score<100 && gameLevel<=2)
	{
		if(gameLevel<2)
		{
			(soundManagerObject.GetComponent(typeof(SoundManager)) as SoundManager).levelUpSound();	
			// Reaching level 2 also reports an action completion to the external plugin.
			TapjoyPlugin.ActionComplete("YOUR_TAPJOY_ACTION_ID_LEVEL_2");
		}	
		gameLevel=2;
	}
	else if(score>=100 && score<150 && gameLevel<=3)
	{
		if(gameLevel<3)
			(soundManagerObject.GetComponent(typeof(SoundManager)) as SoundManager).levelUpSound();
		gameLevel=3;
	}
	else if(score>=150 && score<200 && gameLevel<=4)
	{
		if(gameLevel<4)
			(soundManagerObject.GetComponent(typeof(SoundManager)) as SoundManager).levelUpSound();
		
		gameLevel=4;
	}
	else if(score>=200 && score<250 && gameLevel<=5)
	{
		if(gameLevel<5)
			(soundManagerObject.GetComponent(typeof(SoundManager)) as SoundManager).levelUpSound();
		
		gameLevel=5;
	}
	else if(score>=250 && score<300 && gameLevel<=6)
	{
		if(gameLevel<6)
			(soundManagerObject.GetComponent(typeof(SoundManager)) as SoundManager).levelUpSound();	
		
		gameLevel=6;
	}
	else if(score>=300 && score<350 && gameLevel<=7)
	{
		if(gameLevel<7)
			(soundManagerObject.GetComponent(typeof(SoundManager)) as SoundManager).levelUpSound();		
		
		gameLevel=7;
	}
	else if(score>=350 && score<400 && gameLevel<=8)
	{
		if(gameLevel<8){
			(soundManagerObject.GetComponent(typeof(SoundManager)) as SoundManager).levelUpSound();
				
		}
			gameLevel=8;
	}
	else if(score>=400 && score<450 && gameLevel<=9)
	{
		if(gameLevel<9)
			(soundManagerObject.GetComponent(typeof(SoundManager)) as SoundManager).levelUpSound();
		gameLevel=9;
	}
	else if(score>=450 && score<500 && gameLevel<=10)
	{
		if(gameLevel<10)
			(soundManagerObject.GetComponent(typeof(SoundManager)) as SoundManager).levelUpSound();
			
		gameLevel=10;
	}
	else if(score>=500 && score<550 && gameLevel<=11)
	{
		if(gameLevel<11)
			(soundManagerObject.GetComponent(typeof(SoundManager)) as SoundManager).levelUpSound();		
		
		gameLevel=11;
	}
	else if(score>=550 && gameLevel<=12)
	{
		if(gameLevel<12)
			(soundManagerObject.GetComponent(typeof(SoundManager)) as SoundManager).levelUpSound();			
		gameLevel=12;
	}
}

	//SetArray
	public void SetArray(Transform parent)
	{
		// Writes each child cube of a landed shape into positionArray and shows the matching grid
		// cube, with the cell chosen by rotationCount. Positions are rounded, and for
		// rotationCount 1 to 3 the child's world position is first mirrored on one or two axes.
		foreach(Transform y in parent )
		{	
			int r=rotationCount;
			Vector3 pos;
			
			if(r==0)
			{
				mainCube.transform.FindChild("Cube"+"x"+Mathf.Round(y.position.x)+"y"+Mathf.Round(y.position.y)+"z"+Mathf.Round(y.position.z)).active=true;
				positionArray[(int)Mathf.Round(y.position.y), (int)Mathf.Round(y.position.x), (int)Mathf.Round(y.position.z)] = 1;
			}
			else if(r==1)
			{
				pos=y.position;
				// With rotationCount 1, z is mirrored and then x and z swap: on a 3 by 3 grid
				// (upperLimit 2), a child at x 1, z 0 becomes z 2 and lands in cell x 2, z 1.
				pos.z=upperLimit-y.position.z;
				y.position=pos;
				mainCube.transform.FindChild("Cube"+"x"+Mathf.Round(y.position.z)+"y"+Mathf.Round(y.position.y)+"z"+Mathf.Round(y.position.x)).active=true;
				positionArray[(int)Mathf.Round(y.position.y), (int)Mathf.Round(y.position.z), (int)Mathf.Round(y.position.x)] = 1;
			}
			else if(r==2)
			{			
				pos=y.position;
				// rotationCount 2 mirrors both axes without a swap, so on a 3 by 3 grid a child at
				// x 0, z 1 lands in cell x 2, z 1.
				pos.x=upperLimit-y.position.x;
				y.position=pos;
				pos=y.position;
				pos.z=upperLimit-y.position.z;
				y.position=pos;
				mainCube.transform.FindChild("Cube"+"x"+Mathf.Round(y.position.x)+"y"+Mathf.Round(y.position.y)+"z"+Mathf.Round(y.position.z)).active=true;
				positionArray[(int)Mathf.Round(y.position.y), (int)Mathf.Round(y.position.x), (int)Mathf.Round(y.position.z)] = 1;
			}
			else if(r==3)
			{
				pos=y.position;
				// rotationCount 3 mirrors x and then swaps the axes, so on a 3 by 3 grid a child
				// at x 0, z 1 lands in cell x 1, z 2.
				pos.x=upperLimit-y.position.x;
				y.position=pos;
				mainCube.transform.FindChild("Cube"+"x"+Mathf.Round(y.position.z)+"y"+Mathf.Round(y.position.y)+"z"+Mathf.Round(y.position.x)).active=true;				
				positionArray[(int)Mathf.Round(y.position.y), (int)Mathf.Round(y.position.z), (int)Mathf.Round(y.position.x)] = 1;
			}
			// A cube that settles at layer 7 or higher ends the game and freezes time.
			if(Mathf.Round(y.position.y)>=7)
			{
				gameOver=true;
				Time.timeScale=0;
			}
		}
			
		//Play Sound when block hit bottom
		(soundManagerObject.GetComponent(typeof(SoundManager)) as SoundManager).blockHitSound();
		
		// Layer clearing runs only after every child of the shape is recorded, so the shape's own
		// cubes can complete a layer.
		CheckForDestruction();
	}

//Creating Object
public void CreateObject(){
	
	// Spawns the shape chosen by nextShape above the grid (at y 10 for most shapes, 9 for case 9
	// and 10.75 for case 10), colours all its cubes with one random material, picks the next shape
	// and starts the countdown. createBlock is cleared at the end, so this runs once per spawn.
	if(createBlock){
					
		switch(nextShape)
		{
			case 0: currentShape=((Transform)Instantiate(triplePrefab,new Vector3(1, 10, 1),Quaternion.Euler(Vector3.zero))).gameObject;
					
					break;
			
			case 1: currentShape=((Transform)Instantiate(singlePrefab,new Vector3(1, 10, 1),Quaternion.Euler(Vector3.zero))).gameObject;
					
					break;
			
			case 2:	currentShape=((Transform)Instantiate(doublePrefab,new Vector3(1, 10, 1),Quaternion.Euler(Vector3.zero))).gameObject;
					break;
			 
			case 3:
					currentShape=((Transform)Instantiate(diagonalPrefab,new Vector3(1, 10, 1),Quaternion.Euler(Vector3.zero))).gameObject;
					break;


			case 4:
					currentShape=((Transform)Instantiate(cubePrefab,new Vector3(1, 10, 1),Quaternion.Euler(Vector3.zero))).gameObject;
					break;
		
			case 5: currentShape=((Transform)Instantiate(LPrefab,new Vector3(1, 10, 1),Quaternion.Euler(Vector3.zero))).gameObject;
					break;
			
			case 6: currentShape=((Transform)Instantiate(medalPrefab,new Vector3(1, 10, 1),Quaternion.Euler(Vector3.zero))).gameObject;
					break;
			
			case 7: currentShape=((Transform)Instantiate(bigLPrefab,new Vector3(1, 10, 1),Quaternion.Euler(Vector3.zero))).gameObject;
					break;
			
			case 8: currentShape=((Transform)Instantiate(zigzagPrefab,new Vector3(1, 10, 1),Quaternion.Euler(Vector3.zero))).gameObject;
					break;
								
			case 9: currentShape=((Transform)Instantiate(triple2Prefab,new Vector3(1, 9, 1),Quaternion.Euler(Vector3.zero))).gameObject;
					break;
			
			case 10: currentShape = ((Transform)Instantiate(fourPrefab, new Vector3(1,10.75f,0), Quaternion.Euler(Vector3.zero))).gameObject;
				break;
		}
		
		// Extents are refreshed before the arrows are placed, because AdjustArrows reads them.
		CheckBoundary();
 		AdjustArrows();	
 		
 		//Choosing Color
 		int temporaryColor = Random.Range(0,4);
 		
 		// Integer Random.Range excludes its upper bound, so the colour index runs from 0 to 3 and
 		// every case is covered.
 		switch(temporaryColor)
 		{
 			case 0: currentMaterial = currentMaterialPink;
					break;
					
			case 1: currentMaterial = currentMaterialBlue;
					break;
				
			case 2: currentMaterial = currentMaterialOrange;
					break;
				
			case 3: currentMaterial = currentMaterialYellow;
					break;				
 		}
 		for(int x=0;x<currentShape.transform.GetChildCount();x++)
 		{
 			currentShape.transform.GetChild(x).renderer.material=currentMaterial;	
 		}

		
		//For Next Shape
		LevelSettings();
		
		// LevelSettings has just chosen the next shape, so this shows the upcoming shape rather
		// than the one spawned above; that call also resets seconds for the current level.
		switch(nextShape)
		{
			case 0: nextShapeImage.guiTexture.texture = tripleImage;
					break;
			
			case 1: nextShapeImage.guiTexture.texture = singleImage;
					break;
			
			case 2:	nextShapeImage.guiTexture.texture = doubleImage;
					break;
			 
			case 3: nextShapeImage.guiTexture.texture = diagonalImage;
					break;


			case 4: nextShapeImage.guiTexture.texture = squareImage;
					break;
		
			case 5: nextShapeImage.guiTexture.texture = lshapeImage;
					break;
			
			case 6: nextShapeImage.guiTexture.texture = stageImage;
					break;
			
			case 7: nextShapeImage.guiTexture.texture = bigLImage;
					break;
			
			case 8: nextShapeImage.guiTexture.texture = zigzagImage;
					break;
								
			case 9: nextShapeImage.guiTexture.texture = triple2Image;
					break;
			
			case 10: nextShapeImage.guiTexture.texture = fourImage;
				break;
		}
		
		// These locals hide the fields of the same names, so the boundary vectors receive these
		// fixed values rather than the shape's extents.
		float minX=1000;
		float minY=1000;
		float maxX=-1000;
		float maxY=-1000;
		
		// Both rotations start at the spawn orientation, so the first turn animates from the
		// shape's real pose.
		blockOldRotation = currentShape.transform.rotation;
		blockNewRotation = currentShape.transform.rotation;
		leftArrow.active=true;
		rightArrow.active=true;
		topArrow.active=true;
		bottomArrow.active=true;

		maxBoundary = new Vector2(maxX, maxY);
		minBoundary = new Vector2(minX, minY);

		// Countdown first runs 0.1 s after the spawn and then every 0.1 s until it cancels itself.
		InvokeRepeating("Countdown",0.1f,0.1f);
		
		createBlock=false;
	}	
}

//Level Settings
public void LevelSettings(){	
	// On the 3 by 3 grid, Random.Range(0,9) yields shapes 0 to 8, leaving out the two shapes
	// spawned at other heights; the larger grids use 0 to 10. Any other grid size keeps the
	// previous nextShape.
	if(UserPrefs.matrixSize==3)
		nextShape=Random.Range(0,9);
	else if(UserPrefs.matrixSize==4)
		nextShape=Random.Range(0,11);
	else if(UserPrefs.matrixSize==5)
		nextShape=Random.Range(0,11);
	
	// Time per shape shrinks as the level rises, from 20 s at level 1 to 2.8 s at level 12; any
	// other level leaves seconds unchanged.
	switch(gameLevel)
	{
		case 1: seconds=20;
				break;
				
		case 2: seconds=15;
				break;
				
		case 3: seconds=10;
				break;
				
		case 4: seconds=7;
				break;
				
		case 5: seconds=5;
				break;
				
		case 6: seconds=4.5f;
				break;
		
		case 7: seconds=4;
				break;
		
		case 8: seconds=3.5f;
				break;
				
		case 9: seconds=3.25f;
				break;
		
		case 10: seconds=3;
				break;
				
		case 11: seconds=2.9f;
				 break;
				 
		case 12: seconds=2.8f;
				 break;
	}		
}
}
