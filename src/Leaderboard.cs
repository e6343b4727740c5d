using System;
using UnityEngine;


[Serializable]
public class Leaderboard : MonoBehaviour
{
	[NonSerialized] public static int awaien; 
	// Use this for initialization
	public virtual void Start ()
	{
		// Initialises only when neither initialised nor logged in. The leaderboard is still shown
		// in the other branch when already initialised.
		if(Swarm.isInitialized()== false && Swarm.isLoggedIn()== false)
		{
			if(UserPrefs.isAmazon == true)
			{
				//this will enable amazon compatibility
				Swarm.enableAlternativeMarketCompatability();
			}
			Swarm.init(0,"YOUR_SWARM_APP_KEY"); 
			SwarmLeaderboard.showLeaderboard(5455);
			
		}
		
		else if(Swarm.isInitialized()  == true)
			SwarmLeaderboard.showLeaderboard(5455);
		
		
	}
	
	// Update is called once per frame
	 public virtual void Update ()
	{
	  	// Escape is also the Android back key. Pressing it leaves for MainMenu.
	  	if (Input.GetKeyDown(KeyCode.Escape))       
	    	{Application.LoadLevel("MainMenu");}
	}
	public virtual void Main ()
	{
	}

}
