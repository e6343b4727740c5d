/*
 * Lays out one screen's GUI once at start: it stretches the background over the whole screen and
 * places a heading bar, a drop bar, a drop button, four shape icons and their score labels, all
 * from the current screen size. Each element is found by tag, so each tag must be on an object in
 * the scene that has a GUITexture or GUIText. Update and Main do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class BackGroundImage : MonoBehaviour
{
    public virtual void Start()
    {
        // FindWithTag returns null when no active object has the tag, and the first property
        // access below would then throw a NullReferenceException.
        var backgroundImage = GameObject.FindWithTag("Background Image");
        var diamond = GameObject.FindWithTag("Diamond");
        var triangle = GameObject.FindWithTag("Triangle");
        var penta = GameObject.FindWithTag("Penta");
        var tetra = GameObject.FindWithTag("Tetra");
        var scorediamond = GameObject.FindWithTag("Score-Diamond");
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

        inset = backgroundImage.guiTexture.pixelInset;
        // pixelInset is a Rect struct, so each change is made on a copy and written back.
        // Assigning to a field of the property directly would not compile.
        inset.width = Screen.width;
        backgroundImage.guiTexture.pixelInset = inset;

        inset = backgroundImage.guiTexture.pixelInset;
        inset.height = Screen.height;
        backgroundImage.guiTexture.pixelInset = inset;

       inset = backgroundImage.guiTexture.pixelInset;
       // Insets are measured from the object's own position. With the object at screen centre, an
       // x of minus half the width puts the left edge at the screen's left. Integer division
       // truncates, so a width of 481 gives -240.
       inset.x = Screen.width / -2;
       backgroundImage.guiTexture.pixelInset = inset;

       inset = backgroundImage.guiTexture.pixelInset;
       inset.y = Screen.height / -2;
       backgroundImage.guiTexture.pixelInset = inset;

       // Setting Heading Bar
       inset = headingBar.guiTexture.pixelInset;
       inset.width = Screen.width;
       headingBar.guiTexture.pixelInset = inset;

       inset = headingBar.guiTexture.pixelInset;
       inset.height = 70;
       headingBar.guiTexture.pixelInset = inset;
	
	   inset = headingBar.guiTexture.pixelInset;
	   inset.x = Screen.width/-2;
	   headingBar.guiTexture.pixelInset = inset;
	
       inset = headingBar.guiTexture.pixelInset;
       // The bar is 70 pixels tall and starts 70 below half the height, so its top meets the
       // screen top. At height 800, y is 330 and the top is at 400.
       inset.y = (Screen.height/2) - 70;
       headingBar.guiTexture.pixelInset = inset;


       // Setting Drop Bar
	   inset = dropbar.guiTexture.pixelInset;
	   inset.x = Screen.width/-2 + 15;
	   dropbar.guiTexture.pixelInset = inset;
	
	inset = dropbar.guiTexture.pixelInset;
	inset.y = Screen.height/4 - 5;
	dropbar.guiTexture.pixelInset = inset;
	
	
	  // Setting Drop Button
	   inset = dropbutton.guiTexture.pixelInset;
	   // The button starts 11 pixels left of the background's left edge, so x is -251 at width
	   // 480. Its y is 75 pixels above the drop bar's y.
	   inset.x = Screen.width/-2 - 11;
	   dropbutton.guiTexture.pixelInset = inset;
	     inset = dropbutton.guiTexture.pixelInset;
	     inset.y = Screen.height/4 + 70;
	     dropbutton.guiTexture.pixelInset = inset;

	   // Diamond
       inset = diamond.guiTexture.pixelInset;
       // The four icons share y = half the height minus 40, which falls inside the heading bar.
       // They sit 35 pixels apart from the left edge, at 10, 45, 80 and 115.
       inset.x = Screen.width / -2 + 10;
       diamond.guiTexture.pixelInset = inset;

       inset = diamond.guiTexture.pixelInset;
       inset.y = Screen.height / 2 - 40;
       diamond.guiTexture.pixelInset = inset;


       // Diamond Score
       offset = scorediamond.guiText.pixelOffset;
       // The other three score labels copy their icon's x and y, but the diamond score uses x = 15
       // and y = screen height minus 50, which is 750 at height 800.
       offset.x = 15;
       scorediamond.guiText.pixelOffset = offset;

       offset = scorediamond.guiText.pixelOffset;
       offset.y = Screen.height - 50;
       scorediamond.guiText.pixelOffset = offset;


       // Penta
       inset = penta.guiTexture.pixelInset;
       inset.x = Screen.width / -2 + 45;
       penta.guiTexture.pixelInset = inset;

       inset = penta.guiTexture.pixelInset;
       inset.y = Screen.height / 2 - 40;
       penta.guiTexture.pixelInset = inset;

       // Penta Score
       offset = scorepenta.guiText.pixelOffset;
       offset.x = Screen.width / -2 + 45;
       scorepenta.guiText.pixelOffset = offset;

       offset = scorepenta.guiText.pixelOffset;
       offset.y = Screen.height / 2 - 40;
       scorepenta.guiText.pixelOffset = offset;


       // Tetra
       inset = tetra.guiTexture.pixelInset;
       inset.x = Screen.width / -2 + 80;
       tetra.guiTexture.pixelInset = inset;

       inset = tetra.guiTexture.pixelInset;
       inset.y = Screen.height / 2 - 40;
       tetra.guiTexture.pixelInset = inset;


       // Tetra Score
       offset = scoretetra.guiText.pixelOffset;
       offset.x = Screen.width / -2 + 80;
       scoretetra.guiText.pixelOffset = offset;

       offset = scoretetra.guiText.pixelOffset;
       offset.y = Screen.height / 2 - 40;
       scoretetra.guiText.pixelOffset = offset;

       // Triangle
       inset = triangle.guiTexture.pixelInset;
       inset.x = Screen.width / -2 + 115;
       triangle.guiTexture.pixelInset = inset;

       inset = triangle.guiTexture.pixelInset;
       inset.y = Screen.height / 2 - 40;
       triangle.guiTexture.pixelInset = inset;


       // Triangle Score
       offset = scoretriangle.guiText.pixelOffset;
       offset.x = Screen.width / -2 + 115;
       scoretriangle.guiText.pixelOffset = offset;

       offset = scoretriangle.guiText.pixelOffset;
       offset.y = Screen.height / 2 - 40;
       scoretriangle.guiText.pixelOffset = offset;

        // Logs the screen size that every value above was derived from.
        print("Width " + Screen.width + " Height " + Screen.height);
    }
    public virtual void Update()
    {
    }
    public virtual void Main()
    {
    }
}
