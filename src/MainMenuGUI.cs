/*
 * Runs the main menu: a horizontally scrolled row of three grid-size buttons, a bottom row of
 * leaderboard, tutorial, settings and page-link buttons, and coin purchases through two Android
 * stores. Update turns touch drags into scrolling and glides the view to one of three snap points.
 * It sets gameEnable to the grid at that point, and sets gameClickable only once the view has
 * settled; OnGUI lets a grid button act only when both agree. Choosing an unbought 4x4 or 5x5 grid
 * either spends coins through ActivateGame or, when coins fall short, starts a coin-pack purchase
 * through ProductSuggest. For the four coin packs, the store success callbacks subscribed in
 * OnEnable credit the coins and call ActivateGame, which relies on the UserPrefs.matrixSize set by
 * the button press.
 */
using System;
using UnityEngine;
using System.Collections;


[Serializable]
public class MainMenuGUI : MonoBehaviour
{
	public GUIStyle bgImage;
	public GUIStyle logoImage;
	public GUIStyle tutorialButton;
	public GUIStyle settingButton;
	public GUIStyle leaderBoard;
	public GUIStyle scrollStyle;
	public GUIStyle fbButton;
	public GUIStyle gridThreeGameBtn;
	public GUIStyle gridFourGameBtn;
	public GUIStyle gridFiveGameBtn;
	public bool canMakePayments;
	public GameCenterSingleton gcSingleton;
	/// <summary>
	/// Horizontal offset of the grid row. Update writes it from touch drags and snapping, and OnGUI
	/// passes it through GUILayout.BeginScrollView and stores the result back.
	/// </summary>
	public Vector2 scrollPosition;
	public Vector2 touchDeltaPosition;
	/// <summary>
	/// Snap target for scrollPosition.x, chosen each frame in Update: 0, Screen.width / 1.55 or
	/// Screen.width / 0.786, truncated to int.
	/// </summary>
	public int tempValue;
	/// <summary>
	/// Which grid button OnGUI will act on: 1 sets matrixSize 3, 2 sets 4 and 3 sets 5. It is set
	/// from the scroll band in Update.
	/// </summary>
	public int gameEnable;
	/// <summary>
	/// True only when Update ends with scrollPosition.x within 3 pixels of tempValue, so taps are
	/// ignored while the row glides.
	/// </summary>
	public bool gameClickable;
	public int coinsDeficit;
	public int gameReqToPurchase;
	public string[] productIdentifiers = new string[]{"coins50pkg", "coins150pkg", "coins300pkg", "coins600pkg"};
	/// <summary>
	/// Scratch values used when purchaseSucceededEvent parses a coin amount out of an unrecognised
	/// product id.
	/// </summary>
	public int length;
	public string words;
	public int amount;
	
	/// <summary>
	/// Loads saved UserPrefs in Awake, so Start, which Unity calls afterwards, reads the stored
	/// lock, launch and store flags.
	/// </summary>
	public virtual void Awake()
	{
		//Load up previous file saves.
		UserPrefs.Load();
		Application.runInBackground = true;
	}
	
	// Use this for initialization
	public virtual void  Start()
	{
	    // Starts on the 3x3 grid with taps refused until Update finds the view settled.
	    gameEnable = 1;
		gameClickable = false;
		coinsDeficit = 0;
		tempValue = 0;
						
		if (UserPrefs.swarmFirstLaunch)
			SwarmPlugin.SwarmLogger();
		
		//To determine which android Platform the user is on and  initialize accordingly.
		if (!UserPrefs.isAmazon)
		{
			// The two isAmazon checks are exclusive, so exactly one store's billing is set up per
			// launch.
			IABAndroid.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
		}
		if (UserPrefs.isAmazon)
		{
			AmazonIAP.initiateItemDataRequest(null);
			
			// GameCircle is initialised only while firstLaunch is set; the flag is then cleared
			// and saved. The leaderboard button repeats this check in case it is still set.
			if (UserPrefs.firstLaunch)
			{
				GameCircle.init(false);
				UserPrefs.firstLaunch = false;
				UserPrefs.Save();
			}
			
		}
		//to determine if grid 4x4 matrix can be enabled.
		if (!UserPrefs.gridFourGameLock)
			gridFourGameBtn.normal.background = gridFourGameBtn.onNormal.background; 
		else
			gridFourGameBtn.normal.background = gridFourGameBtn.onActive.background;
		//to determine if grid 5x5 matrix can be enabled.
		if (!UserPrefs.gridFiveGameLock)
			gridFiveGameBtn.normal.background = gridFiveGameBtn.onNormal.background; 
		else
			gridFiveGameBtn.normal.background = gridFiveGameBtn.onActive.background;

		// Integer division: on an 800-pixel-high screen each bottom margin is 800 / 64 = 12
		// pixels, with the .5 dropped.
		fbButton.margin.bottom = Screen.height / 64;
		settingButton.margin.bottom = Screen.height / 64;
		leaderBoard.margin.bottom = Screen.height / 64;
		tutorialButton.margin.bottom = Screen.height / 64;
	}
	
	/// <summary>
	/// Reports one unit of productId to PlayHaven as a bought purchase, with a text receipt built
	/// from the id. It is called after each credited purchase.
	/// </summary>
	public virtual void  playHavenIAPTracker(string productId)
	{
		//creates an plahaven Purchase item to record IAP level metrics
		PlayHaven.Purchase purchase = new PlayHaven.Purchase();
		purchase.productIdentifier = productId;
		purchase.receipt = "Purchased 1 item of id " + productId;
		purchase.quantity = 1;
		//tracks product id and receipt purchased.
		PlayHaven.PlayHavenManager.instance.ProductPurchaseTrackingRequest(purchase, PlayHaven.PurchaseResolution.Buy);
	}
	
	public virtual void  OnEnable()
	{
		
		// These are static events, so the handlers stay referenced until removed. Both stores are
		// wired whatever the platform, and OnDisable must detach each one or callbacks would keep
		// reaching a disabled or destroyed menu.
		AmazonIAPManager.itemDataRequestFailedEvent += itemDataRequestFailedEvent;
        AmazonIAPManager.purchaseFailedEvent += purchaseFailedEvent;
        AmazonIAPManager.purchaseSuccessfulEvent += purchaseSuccessfulEvent;
        AmazonIAPManager.purchaseUpdatesRequestFailedEvent += purchaseUpdatesRequestFailedEvent;
        AmazonIAPManager.onSdkAvailableEvent += onSdkAvailableEvent;
        AmazonIAPManager.onGetUserIdResponseEvent += onGetUserIdResponseEvent;
		
		IABAndroidManager.billingSupportedEvent += billingSupportedEvent;
		IABAndroidManager.purchaseSignatureVerifiedEvent += purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent += purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent += purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent += purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent += purchaseFailedEvent;
		IABAndroidManager.transactionsRestoredEvent += transactionsRestoredEvent;
		IABAndroidManager.transactionRestoreFailedEvent += transactionRestoreFailedEvent;
	}
	
	public virtual void  OnDisable()
	{
		
		// Mirrors OnEnable one for one; any handler added there must also be removed here.
		AmazonIAPManager.itemDataRequestFailedEvent -= itemDataRequestFailedEvent;
        AmazonIAPManager.purchaseFailedEvent -= purchaseFailedEvent;
        AmazonIAPManager.purchaseSuccessfulEvent -= purchaseSuccessfulEvent;
        AmazonIAPManager.purchaseUpdatesRequestFailedEvent -= purchaseUpdatesRequestFailedEvent;
        AmazonIAPManager.onSdkAvailableEvent -= onSdkAvailableEvent;
        AmazonIAPManager.onGetUserIdResponseEvent -= onGetUserIdResponseEvent;
		
        IABAndroidManager.billingSupportedEvent -= billingSupportedEvent;
		IABAndroidManager.purchaseSignatureVerifiedEvent -= purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent -= purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent -= purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent -= purchaseFailedEvent;
		IABAndroidManager.transactionsRestoredEvent -= transactionsRestoredEvent;
		IABAndroidManager.transactionRestoreFailedEvent -= transactionRestoreFailedEvent;
	}
	
	public virtual void  purchaseSuccessful(string productIdentifier)
	{
		Debug.Log("purchased product: " + productIdentifier);
	}
	
	public virtual void  purchaseFailed(string error)
	{
		Debug.Log("purchaseFailed: " + error);
	}
	
	public virtual void  purchaseCancelled(string error)
	{
		Debug.Log("purchaseCancelled: " + error);
	}
	
	public virtual void  itemDataRequestFailedEvent()
	{
		Debug.Log("itemDataRequestFailedEvent----");
	}
	
	public virtual void  purchaseFailedEvent(string reason)
	{
		Debug.Log("-----------purchaseFailedEvent: " + reason + "-----");
	}
	
	/// <summary>
	/// Amazon success: each of the four pack SKUs adds its coin count, saves, reports the purchase
	/// and calls ActivateGame, so the new coins at once pay for the grid in matrixSize. Other SKUs
	/// change nothing. Example: with 30 coins and a 4x4 price of 100, buying coins150pkg gives 180,
	/// then ActivateGame leaves 80 and opens the grid.
	/// </summary>
	public virtual void  purchaseSuccessfulEvent(AmazonReceipt receipt)
	{
		Debug.Log("-----------purchaseSuccessfulEvent: " + receipt.sku + "-----");
		if ((receipt.sku == "coins50pkg") == true)
		{
			UserPrefs.coins += 50;
			UserPrefs.Save();
			playHavenIAPTracker(receipt.sku);
			ActivateGame();
		}
		else
		{
			if ((receipt.sku == "coins150pkg") == true)
			{
				UserPrefs.coins += 150;
				UserPrefs.Save();
				playHavenIAPTracker(receipt.sku);
				ActivateGame();
			}
			else
			{
				if ((receipt.sku == "coins300pkg") == true)
				{
					UserPrefs.coins += 300;
					UserPrefs.Save();
					playHavenIAPTracker(receipt.sku);
					ActivateGame();
				}
				else
				{
					if ((receipt.sku == "coins600pkg") == true)
					{
						UserPrefs.coins += 600;
						UserPrefs.Save();
						playHavenIAPTracker(receipt.sku);
						ActivateGame();
					}
				}
			}
		}
	}
	
	public virtual void  purchaseUpdatesRequestFailedEvent()
	{
		Debug.Log("-----------purchaseUpdatesRequestFailedEven-----");
	}
	
	public virtual void  onSdkAvailableEvent(bool isTestMode)
	{
		Debug.Log("-----------onSdkAvailableEvent. isTestMode: " + isTestMode);
	}
	
	public virtual void  onGetUserIdResponseEvent(string userId)
	{
		Debug.Log("-----------onGetUserIdResponseEvent: " + userId + "-----");
	}
	
	public virtual void  billingSupportedEvent(bool isSupported)
	{
		Debug.Log("billingSupportedEvent: " + isSupported);
	}
	
	public virtual void  purchaseSignatureVerifiedEvent(string signedData, string signature)
	{
		Debug.Log("purchaseSignatureVerifiedEvent. signedData: " + signedData + ", signature: " + signature);
	}
	
	/// <summary>
	/// Android success: the four packs are handled as in purchaseSuccessfulEvent. specialOffer
	/// marks both large grids bought without touching coins or changing scene.
	/// </summary>
	public virtual void  purchaseSucceededEvent(string productId)
	{
		Debug.Log("purchaseSucceededEvent: " + productId);
		if ((productId == "coins50pkg") == true)
		{
			UserPrefs.coins += 50;
			UserPrefs.Save();
			playHavenIAPTracker(productId);
			ActivateGame();
		}
		else
		{
			if ((productId == "coins150pkg") == true)
			{
				UserPrefs.coins += 150;
				UserPrefs.Save();
				playHavenIAPTracker(productId);
				ActivateGame();
			}
			else
			{
				if ((productId == "coins300pkg") == true)
				{
					UserPrefs.coins += 300;
					UserPrefs.Save();
					playHavenIAPTracker(productId);
					ActivateGame();
				}
				else
				{
					if ((productId == "coins600pkg") == true)
					{
						UserPrefs.coins += 600;
						UserPrefs.Save();
						playHavenIAPTracker(productId);
						ActivateGame();
					}
					else
					{
						if ((productId == "specialOffer") == true)
						{
							UserPrefs.gridFourGameLock = true;
							UserPrefs.gridFiveGameLock = true;
							UserPrefs.Save();
							playHavenIAPTracker(productId);
						}
						else
						{
							// Any other id is read as a coin count taken from after its first five
							// characters; for example, coins1000 gives 1000. This branch does not
							// call ActivateGame.
							length = productId.Length;
							words = productId.Substring(5, (length - 5));
							amount = int.Parse(words);
							UserPrefs.coins += amount;
							UserPrefs.Save();
							playHavenIAPTracker(productId);
						}
					}
				}
			}
		}
	}
	
	public virtual void  purchaseCancelledEvent(string productId)
	{
		Debug.Log("purchaseCancelledEvent: " + productId);
	}
	
	public virtual void  purchaseRefundedEvent(string productId)
	{
		Debug.Log("purchaseRefundedEvent: " + productId);
	}
	
	public virtual void  transactionsRestoredEvent()
	{
		Debug.Log("transactionsRestoredEvent");
	}
	
	public virtual void  transactionRestoreFailedEvent(string error)
	{
		Debug.Log("transactionRestoreFailedEvent: " + error);
	}
	
	/// <summary>
	/// Requests the game_exit content placement, waits five seconds, then quits the application.
	/// </summary>
	public virtual IEnumerator delayforPlayHaven()
	{
		PlayHaven.PlayHavenManager.instance.ContentRequest("game_exit");
		yield return new WaitForSeconds(5);
		Application.Quit();
	}
	

	// Update is called once per frame
	public virtual void  Update()
	{
		//If Android back key pressed gracefully exit the app.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Amazon builds quit at once; others first go through delayforPlayHaven.
			if (UserPrefs.isAmazon)
			{
				Application.Quit();
			}
			else
			{
				StartCoroutine(delayforPlayHaven());
			}
		}
		// Only the first touch scrolls. Dragging right lowers scrollPosition.x so the row follows
		// the finger, and any movement clears gameClickable.
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				gameClickable = false;
				touchDeltaPosition = Input.GetTouch(0).deltaPosition;
				scrollPosition.x -= touchDeltaPosition.x;
			}
		}
		// Bands by rounded scroll x. For example, with Screen.width 480, up to 100 snaps to 0
		// (3x3). Above 100 and below about 409.9 snaps to 309 (4x4), and 410 or more snaps to 610
		// (5x5).
		if (Mathf.RoundToInt(scrollPosition.x) <= Screen.width / 4.8f)
		{
			tempValue = 0;
			gameEnable = 1;
		}
		else
		{
			if (Mathf.RoundToInt(scrollPosition.x) > Screen.width / 4.8f && Mathf.RoundToInt(scrollPosition.x) < Screen.width / 1.171f)
			{
				tempValue = (int)(Screen.width / 1.55f);
				gameEnable = 2;
			}
			else
			{
				if (Mathf.RoundToInt(scrollPosition.x) >= Screen.width / 1.171f)
				{
					tempValue = (int)(Screen.width / 0.786f);
					gameEnable = 3;
				}
			}
		}
		// Glides toward tempValue until within 3 pixels, at 270 pixels per second on Amazon and
		// 180 otherwise. The speed is scaled by Time.deltaTime so it does not depend on frame
		// rate.
		if (Mathf.RoundToInt(scrollPosition.x) != tempValue && Mathf.Abs(scrollPosition.x - tempValue) > 3)
		{
			gameClickable = false;
			if (UserPrefs.isAmazon)
			{
				if (tempValue > Mathf.RoundToInt(scrollPosition.x))
				{
					scrollPosition.x += Time.deltaTime * 270;
				}
				else
				{
					if (tempValue < Mathf.RoundToInt(scrollPosition.x))
					{
						scrollPosition.x -= Time.deltaTime * 270;
					}
				}
			}
			else
			{
				if (tempValue > Mathf.RoundToInt(scrollPosition.x))
				{
					scrollPosition.x += Time.deltaTime * 180;
				}
				else
				{
					if (tempValue < Mathf.RoundToInt(scrollPosition.x))
					{
						scrollPosition.x -= Time.deltaTime * 180;
					}
				}
			}
		}
		else
		{
			// Settled, so grid buttons may respond.
			gameClickable = true;
		}
	}
	
	/// <summary>
	/// Builds the whole screen each GUI pass: background area, logo, the scrollable grid row and
	/// four square buttons, all sized as fractions of the screen.
	/// </summary>
	public virtual void  OnGUI()
	{
	    GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height), bgImage);
		GUILayout.FlexibleSpace();
		GUILayout.Space(Screen.height / 30f);
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label(string.Empty, logoImage, GUILayout.Width(Screen.width / 2.83f), GUILayout.Height(Screen.height / 8.205f));
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		scrollPosition = GUILayout.BeginScrollView(scrollPosition, scrollStyle, scrollStyle, GUILayout.Width(Screen.width));
		GUILayout.BeginHorizontal();
		GUILayout.Space(Screen.width / 3.76f); 
		// GUILayout.Button comes first in each condition so the button is always drawn and the
		// layout stays the same every pass; the flags only decide whether the press counts.
		if (GUILayout.Button(string.Empty, gridThreeGameBtn, GUILayout.Width(Screen.width / 2.13f), GUILayout.Height(Screen.height / 1.62f)) && gameClickable && gameEnable == 1)
		{
			UserPrefs.matrixSize = 3;
			Application.LoadLevel("Transition");
		}
		GUILayout.Space(Screen.width / 6f);
		if (GUILayout.Button(string.Empty, gridFourGameBtn, GUILayout.Width(Screen.width / 2.13f), GUILayout.Height(Screen.height / 1.62f)) && gameClickable && gameEnable == 2) 
		{
			// matrixSize is set before paying or buying, because ActivateGame and the later
			// purchase callbacks charge and unlock by it. A true gridFourGameLock means the grid
			// is already bought, so it loads directly.
			UserPrefs.matrixSize = 4;
			if (!UserPrefs.gridFourGameLock)
			{
				if (UserPrefs.coins >= UserPrefs.gridFourGamePrice)
				{
					ActivateGame();
				}
				else
				{
					// Coins are below the price here, so this is price minus coins. For example,
					// 30 coins against a price of 100 gives 70, and ProductSuggest picks the 150
					// pack.
					coinsDeficit = Mathf.Abs(UserPrefs.coins - UserPrefs.gridFourGamePrice);
					ProductSuggest(coinsDeficit);
				}
			}
			else
			{
				Application.LoadLevel("Transition");
			}
		}
		GUILayout.Space(Screen.width / 6f);
		if (GUILayout.Button(string.Empty, gridFiveGameBtn, GUILayout.Width(Screen.width / 2.13f), GUILayout.Height(Screen.height / 1.62f)) && gameClickable && gameEnable == 3) 
		{
			// Same flow as the 4x4 button, using the 5x5 price and flag.
			UserPrefs.matrixSize = 5;
			if (!UserPrefs.gridFiveGameLock)
			{
				if (UserPrefs.coins >= UserPrefs.gridFiveGamePrice)
				{
					ActivateGame();
				}
				else
				{
					coinsDeficit = Mathf.Abs(UserPrefs.coins - UserPrefs.gridFiveGamePrice);
					ProductSuggest(coinsDeficit);
				}
				
			}
			else
			{
				Application.LoadLevel("Transition");
			}
		}
		GUILayout.Space(Screen.width / 3.76f); 
		GUILayout.EndHorizontal();
		GUILayout.EndScrollView();
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		if (GUILayout.Button(string.Empty, leaderBoard, GUILayout.Width(Screen.width / 5.2f), GUILayout.Height(Screen.width / 5.2f)))
		{
			// Amazon builds open the GameCircle overlay, initialising it first if that has not
			// been done. Other builds show leaderboards only when swarmFirstLaunch is set;
			// otherwise the press does nothing.
			if (UserPrefs.isAmazon)
			{
				if (UserPrefs.firstLaunch)
				{
					GameCircle.init(false);
					UserPrefs.firstLaunch = false;
					UserPrefs.Save();
				}
				
				GameCircle.showLeaderboardsOverlay();
				
			}
			else if(UserPrefs.swarmFirstLaunch)
			{
				Swarm.showLeaderboards();
			}
		}
		GUILayout.FlexibleSpace();
		if (GUILayout.Button(string.Empty, tutorialButton , GUILayout.Width(Screen.width / 5.2f), GUILayout.Height(Screen.width / 5.2f)))
		{
			Application.LoadLevel("Tutorial");
		}
		GUILayout.FlexibleSpace();
		if (GUILayout.Button(string.Empty, settingButton, GUILayout.Width(Screen.width / 5.2f), GUILayout.Height(Screen.width / 5.2f)))
		{
			Application.LoadLevel("SettingsMenu");
		}
		GUILayout.FlexibleSpace();
		if (GUILayout.Button(string.Empty, fbButton , GUILayout.Width(Screen.width / 5.2f), GUILayout.Height(Screen.width / 5.2f)))
		{
			Application.OpenURL("https://www.facebook.com/ExampleGamePage");
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}
	
	//This  method is present in both amazon and android
	public virtual void  ProductSuggest(int deficit)
	{
	    // Picks the smallest pack that covers the deficit, with inclusive bounds: 50 buys
	    // coins50pkg, 51 buys coins150pkg and 301 buys coins600pkg.
	    string productToBuy = "0";
		if (deficit <= 50)
		{
			productToBuy = "50";
		}
		else if (deficit <= 150)
		{
			productToBuy = "150";
		}
		else if (deficit <= 300)
		{
			productToBuy = "300";
		}
		else if (deficit <= 600)
		{
			productToBuy = "600";
		}
		
		if (!UserPrefs.isAmazon)
		{
			// Only starts a purchase. Coins arrive later through purchaseSucceededEvent or
			// purchaseSuccessfulEvent, which then call ActivateGame.
			IABAndroid.purchaseProduct("coins" + productToBuy + "pkg");
		}
		else if (UserPrefs.isAmazon)
		{
			AmazonIAP.initiateItemDataRequest(null);
			AmazonIAP.initiatePurchaseRequest("coins" + productToBuy + "pkg");
		}
	}
	
	//adjusts the coins to be available in game
	public virtual void ActivateGame()
	{
		// Charges the price only for matrixSize 4 or 5 and marks that grid bought; 3x3 just saves
		// and loads Transition. The balance is not checked here: the grid buttons compare coins to
		// price first, and purchase callbacks run this after crediting a pack.
		if (UserPrefs.matrixSize == 4)
		{
			UserPrefs.coins -= UserPrefs.gridFourGamePrice;
			UserPrefs.gridFourGameLock = true;
		}
		else if (UserPrefs.matrixSize == 5)
		{
			UserPrefs.coins -= UserPrefs.gridFiveGamePrice;
			UserPrefs.gridFiveGameLock = true;
		}
		UserPrefs.Save();
		Application.LoadLevel("Transition");
	}
	
	//opens the fb page in the app, then the web page.
	public virtual void  OpenFacebookPage()
	{
		// The web page is opened only when at least two seconds of level time separate the two
		// reads of timeSinceLevelLoad.
		float startTime = Time.timeSinceLevelLoad;
		Application.OpenURL("fb://profile/000000000000000");
		if (Time.timeSinceLevelLoad - startTime >= 2.0f)
		{
			Application.OpenURL("https://www.facebook.com/ExampleGamePage");
		}
	}
}
