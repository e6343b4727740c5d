using System;
using UnityEngine;

[Serializable]
public class BackGroundImage : MonoBehaviour
{
    public virtual void Start()
    {
        var gameobject = GameObject.FindWithTag("Background Image");
        var diamond = GameObject.FindWithTag("Diamond");
        var triangle = GameObject.FindWithTag("Triangle");
        var penta = GameObject.FindWithTag("Penta");
        var tetra = GameObject.FindWithTag("Tetra");
        var scorendiamond = GameObject.FindWithTag("Score-Diamond");
        var scoretriangle = GameObject.FindWithTag("Score-Triangle");
        var scorepenta = GameObject.FindWithTag("Score-Penta");
        var scoretetra = GameObject.FindWithTag("Score-Tetra");
        var scoreObject = GameObject.FindWithTag("Score");
        var text = GameObject.FindWithTag("Score-Text");
        var headingBar = GameObject.FindWithTag("Heading Bar");
        var dropbutton = GameObject.FindWithTag("Drop Button");
        var dropbar= GameObject.FindWithTag("Drop Bar");

        Rect inset;
        Vector2 offset;

        //Setting Image

        float screenWidth = Screen.width;
        // pixelInset is a struct, so each change is made on a copy and then assigned back.
        inset = gameobject.guiTexture.pixelInset;
        inset.width = screenWidth;
        gameobject.guiTexture.pixelInset = inset;

        var screenHeight = Screen.height;
        inset = gameobject.guiTexture.pixelInset;
        inset.height = screenHeight;
        gameobject.guiTexture.pixelInset = inset;

       // The inset is placed relative to the screen centre. Shifting it by half the screen makes
       // the image cover the whole screen. At 480x800 this gives x = -240 and y = -400.
       var pixelInsetLeft = Screen.width / -2;
       inset = gameobject.guiTexture.pixelInset;
       inset.x = pixelInsetLeft;
       gameobject.guiTexture.pixelInset = inset;

       var pixelInsetTop  = Screen.height / -2;
       inset = gameobject.guiTexture.pixelInset;
       inset.y = pixelInsetTop;
       gameobject.guiTexture.pixelInset = inset;

       // Setting Heading Bar
       screenWidth = Screen.width;
       inset = headingBar.guiTexture.pixelInset;
       inset.width = screenWidth;
       headingBar.guiTexture.pixelInset = inset;

       // The heading bar is a fixed 70 pixels high, whatever the screen size.
       screenHeight = 70;
       inset = headingBar.guiTexture.pixelInset;
       inset.height = screenHeight;
       headingBar.guiTexture.pixelInset = inset;
	
	   pixelInsetLeft = Screen.width/-2;
	   inset = headingBar.guiTexture.pixelInset;
	   inset.x = pixelInsetLeft;
	   headingBar.guiTexture.pixelInset = inset;
	
       // Puts the bar's bottom edge 70 pixels below the top edge, so it sits flush with the top.
       // At a height of 800 this gives 400 - 70 = 330.
       pixelInsetTop  = (Screen.height/2) - 70 ;
       inset = headingBar.guiTexture.pixelInset;
       inset.y = pixelInsetTop;
       headingBar.guiTexture.pixelInset = inset;


       // Setting Drop Bar
	   pixelInsetLeft = Screen.width/-2 + 15;
	   inset = dropbar.guiTexture.pixelInset;
	   inset.x = pixelInsetLeft;
	   dropbar.guiTexture.pixelInset = inset;
	
	   // This is integer division, so it drops any remainder. At a height of 800 this gives 200 -
	   // 5 = 195.
	   pixelInsetTop = Screen.height/4 - 5;
	inset = dropbar.guiTexture.pixelInset;
	inset.y = pixelInsetTop;
	dropbar.guiTexture.pixelInset = inset;
	
	
	  // Setting Drop Button
	   pixelInsetLeft = Screen.width/-2 - 11;
	   inset = dropbutton.guiTexture.pixelInset;
	   inset.x = pixelInsetLeft;
	   dropbutton.guiTexture.pixelInset = inset;
	    pixelInsetTop = Screen.height/4 + 70;
	     inset = dropbutton.guiTexture.pixelInset;
	     inset.y = pixelInsetTop;
	     dropbutton.guiTexture.pixelInset = inset;

	   // Diamond
       pixelInsetLeft = Screen.width / -2 + 10;
       inset = diamond.guiTexture.pixelInset;
       inset.x = pixelInsetLeft;
       diamond.guiTexture.pixelInset = inset;

       pixelInsetTop = Screen.height / 2 - 40;
       inset = diamond.guiTexture.pixelInset;
       inset.y = pixelInsetTop;
       diamond.guiTexture.pixelInset = inset;


       // Diamond Score
       var pixOffsetLeft = 15;
       offset = scorendiamond.guiText.pixelOffset;
       offset.x = pixOffsetLeft;
       scorendiamond.guiText.pixelOffset = offset;

       var pixOffsetTop = Screen.height - 50;
       offset = scorendiamond.guiText.pixelOffset;
       offset.y = pixOffsetTop;
       scorendiamond.guiText.pixelOffset = offset;


       // Penta
       pixelInsetLeft = Screen.width / -2 + 45;
       inset = penta.guiTexture.pixelInset;
       inset.x = pixelInsetLeft;
       penta.guiTexture.pixelInset = inset;

       pixelInsetTop = Screen.height / 2 - 40; ;
       inset = penta.guiTexture.pixelInset;
       inset.y = pixelInsetTop;
       penta.guiTexture.pixelInset = inset;

       // Penta Score
       pixOffsetLeft = Screen.width / -2 + 45;
       offset = scorepenta.guiText.pixelOffset;
       offset.x = pixOffsetLeft;
       scorepenta.guiText.pixelOffset = offset;

       pixOffsetTop = Screen.height / 2 - 40;
       offset = scorepenta.guiText.pixelOffset;
       offset.y = pixOffsetTop;
       scorepenta.guiText.pixelOffset = offset;


       // Tetra
       pixelInsetLeft = Screen.width / -2 + 80;
       inset = tetra.guiTexture.pixelInset;
       inset.x = pixelInsetLeft;
       tetra.guiTexture.pixelInset = inset;

       pixelInsetTop = Screen.height / 2 - 40;
       inset = tetra.guiTexture.pixelInset;
       inset.y = pixelInsetTop;
       tetra.guiTexture.pixelInset = inset;


       // Tetra Score
       pixOffsetLeft = Screen.width / -2 + 80;
       offset = scoretetra.guiText.pixelOffset;
       offset.x = pixOffsetLeft;
       scoretetra.guiText.pixelOffset = offset;

       pixOffsetTop = Screen.height / 2 - 40;
       offset = scoretetra.guiText.pixelOffset;
       offset.y = pixOffsetTop;
       scoretetra.guiText.pixelOffset = offset;

       // Triangle
       pixelInsetLeft = Screen.width / -2 + 115;
       inset = triangle.guiTexture.pixelInset;
       inset.x = pixelInsetLeft;
       triangle.guiTexture.pixelInset = inset;

       pixelInsetTop = Screen.height / 2 - 40; ;
       inset = triangle.guiTexture.pixelInset;
       inset.y = pixelInsetTop;
       triangle.guiTexture.pixelInset = inset;


       // Triangle Score
       pixOffsetLeft = Screen.width / -2 + 115;
       offset = scoretriangle.guiText.pixelOffset;
       offset.x = pixOffsetLeft;
       scoretriangle.guiText.pixelOffset = offset;

       pixOffsetTop = Screen.height / 2 - 40;
       offset = scoretriangle.guiText.pixelOffset;
       offset.y = pixOffsetTop;
       scoretriangle.guiText.pixelOffset = offset;

        // Logs the screen size used for this layout.
        print("Width " + Screen.width + " Height " + Screen.height);
    }
    public virtual void Update()
    {
    }
    public virtual void Main()
    {
    }
}
