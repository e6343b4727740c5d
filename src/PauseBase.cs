using UnityEngine;


[System.Serializable]
public class PauseBase : MonoBehaviour
{
	public virtual void  Start()
	{
		float isres = Screen.width / (480 / guiTexture.pixelInset.x);
		Rect tempXpos = guiTexture.pixelInset;
		tempXpos.x = isres;
		guiTexture.pixelInset = tempXpos;

		float isResY = Screen.height / (800 / guiTexture.pixelInset.y);
		Rect tempYpos = guiTexture.pixelInset;
		tempYpos.y = isResY;
		guiTexture.pixelInset = tempYpos;

		float isw = Screen.width / (480 / guiTexture.pixelInset.width);
		Rect tempW = guiTexture.pixelInset;
		tempW.width = isw;
		guiTexture.pixelInset = tempW;

		float ish = Screen.height / (800 / guiTexture.pixelInset.height);
		Rect tempH = guiTexture.pixelInset;
		tempH.height = ish;
		guiTexture.pixelInset = tempH;
		
	}
	public virtual void  Update()
	{
		
	}
}
