/*
 * Runs the game-over screen as a small state machine drawn in OnGUI: a revive countdown, then an
 * offer to buy coins, a list of coin packages, a one-time review prompt, and finally the score
 * panel with leaderboard submission. Update lowers reviveCounter each frame until
 * UserPrefs.isRevive is set, which moves the screen past the countdown. The askForCoins and
 * showCoinPackages flags pick the later panels. Store purchases are started from the package
 * buttons and finished in the event handlers subscribed in OnEnable, which credit coins and call
 * reviveGame. reviveGame resumes play and disables this component, which also unsubscribes the
 * store events.
 */
using UnityEngine;
using System;

[System.Serializable]
public class GameOverMenu : MonoBehaviour
{
	public GUIStyle bgImage;
	public GUIStyle restartGame;
	public GUIStyle mainMenu;
	public GUIStyle font;
	public Font font1;
	public Font font2;
	public Font font3;
	/// <summary>
	/// Set when the player presses revive with fewer than 10 coins; OnGUI shows the "buy coins?"
	/// dialogue while it is true and the countdown has ended.
	/// </summary>
	public bool askForCoins = false;
	public GUIStyle dialogueBg;
	public GUIStyle headingAFC;
	public GUIStyle questionAFC;
	public GUIStyle yesBtnAFC;
	public GUIStyle skipBtnAFC;
	/// <summary>
	/// Shows the package list once the player accepts the coin dialogue; the back button and
	/// reviveGame clear it.
	/// </summary>
	public bool showCoinPackages = false;
	public GUIStyle pkgBg;
	public GUIStyle pkg1Text;
	public GUIStyle pkg2Text;
	public GUIStyle pkg3Text;
	public GUIStyle pkg1Coins;
	public GUIStyle pkg2Coins;
	public GUIStyle pkg3Coins;
	public GUIStyle pkg1Button;
	public GUIStyle pkg2Button;
	public GUIStyle pkg3Button;
	public GUIStyle pkg4Button;
	public GUIStyle separateLine;
	public GUIStyle backBtn;
	public GUIStyle timerBar;
	public GUIStyle reviveButton;
	public GUIStyle reviveBg;
	public GUIStyle coins;
	public GUIStyle tenCoins;
	public GUIStyle skipButton;
	public GUIStyle reviewBg;
	public GUIStyle upperText;
	public GUIStyle middleText;
	public GUIStyle reviewButton;
	public GUIStyle thanksButton;
	public string[] productIdentifiers = new string[] { "coins50pkg", "coins150pkg", "coins300pkg", "coins600pkg" };
	public bool canMakePayments;
	public GameCenterSingleton gcSingleton;
	public GameObject music;
	/// <summary>
	/// Limits leaderboard submission to once per instance; the score panel sets it after
	/// submitting, and Restart clears it.
	/// </summary>
	public bool submitted;
	/// <summary>
	/// Seconds-like countdown for the revive offer, lowered by factor every frame and drawn as the
	/// width of the timer bar.
	/// </summary>
	public float reviveCounter = 10.0f;
	/// <summary>
	/// Amount taken off reviveCounter per frame; Start raises it to 0.01 on screens wider than 640
	/// pixels, so the countdown ends sooner there.
	/// </summary>
	public float factor = 0.006f;
	public BlockInstantiation blockInstantiation;
	/// <summary>
	/// Counts this game-over for the review prompt, then sizes the text font from screen height.
	/// For example, heights below 800 use font1, 800 to 1023 use font2, and 1024 or more use font3.
	/// </summary>
	public virtual void Start()
	{
		PlayHaven.PlayHavenManager.instance.ContentRequest("level_failed");
		UserPrefs.countForReview++;
		if (Screen.height < 800)
			font.font = font1;
		else if (Screen.height >= 800 && Screen.height < 1024)
			font.font = font2;
		else if (Screen.height >= 1024)
			font.font = font3;
		if (Screen.width > 640)
			factor = 0.01f;
		// The background music object is looked up by tag. Update, reviveGame and Restart all use
		// its audio, so the tag must exist in the scene.
		music = GameObject.FindGameObjectWithTag("BgMusic");
		submitted = false;
		// On the Amazon build, GameCircle is initialised once and the firstLaunch flag is saved so
		// later starts skip it. Other builds set swarmFirstLaunch when SwarmPlugin.SwarmLogger
		// returns true. That flag later routes score submission to the Swarm leaderboards.
		if (UserPrefs.isAmazon)
		{
			if (UserPrefs.firstLaunch)
			{
				GameCircle.init(false);
				UserPrefs.firstLaunch = false;
				UserPrefs.Save();
			}
		}
		else if (SwarmPlugin.SwarmLogger())
		{
			UserPrefs.swarmFirstLaunch = true;
			UserPrefs.Save();
		}
		// Uses integer division, so an 800-pixel screen gives a top margin of 10 and a bottom
		// margin of 20.
		yesBtnAFC.margin.top = Screen.height / 80;
		yesBtnAFC.margin.bottom = Screen.height / 40;
	}
	/// <summary>
	/// Reports one unit of a bought product to PlayHaven with a text receipt. Both success handlers
	/// call it after crediting coins.
	/// </summary>
	public virtual void playHavenIAPTracker(string productId)
	{
		PlayHaven.Purchase purchase = new PlayHaven.Purchase();
		purchase.productIdentifier = productId;
		purchase.receipt = "Purchased 1 item of id " + productId;
		purchase.quantity = 1;
		PlayHaven.PlayHavenManager.instance.ProductPurchaseTrackingRequest(purchase, PlayHaven.PurchaseResolution.Buy);
	}
	/// <summary>
	/// Subscribes to both the Amazon and Google store managers so one screen handles either build.
	/// The same purchaseFailedEvent method serves both managers. Every += here has a matching -= in
	/// OnDisable.
	/// </summary>
	public virtual void OnEnable()
	{
		AmazonIAPManager.itemDataRequestFailedEvent += this.itemDataRequestFailedEvent;
		AmazonIAPManager.purchaseFailedEvent += this.purchaseFailedEvent;
		AmazonIAPManager.purchaseSuccessfulEvent += this.purchaseSuccessfulEvent;
		AmazonIAPManager.purchaseUpdatesRequestFailedEvent += this.purchaseUpdatesRequestFailedEvent;
		AmazonIAPManager.onSdkAvailableEvent += this.onSdkAvailableEvent;
		AmazonIAPManager.onGetUserIdResponseEvent += this.onGetUserIdResponseEvent;
		IABAndroidManager.billingSupportedEvent += this.billingSupportedEvent;
		IABAndroidManager.purchaseSignatureVerifiedEvent += this.purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent += this.purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent += this.purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent += this.purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent += this.purchaseFailedEvent;
		IABAndroidManager.transactionsRestoredEvent += this.transactionsRestoredEvent;
		IABAndroidManager.transactionRestoreFailedEvent += this.transactionRestoreFailedEvent;
	}
	/// <summary>
	/// Unsubscribes everything added in OnEnable. This runs when reviveGame or Restart set enabled
	/// to false, so later store events no longer reach this screen.
	/// </summary>
	public virtual void OnDisable()
	{
		AmazonIAPManager.itemDataRequestFailedEvent -= this.itemDataRequestFailedEvent;
		AmazonIAPManager.purchaseFailedEvent -= this.purchaseFailedEvent;
		AmazonIAPManager.purchaseSuccessfulEvent -= this.purchaseSuccessfulEvent;
		AmazonIAPManager.purchaseUpdatesRequestFailedEvent -= this.purchaseUpdatesRequestFailedEvent;
		AmazonIAPManager.onSdkAvailableEvent -= this.onSdkAvailableEvent;
		AmazonIAPManager.onGetUserIdResponseEvent -= this.onGetUserIdResponseEvent;
		IABAndroidManager.billingSupportedEvent -= this.billingSupportedEvent;
		IABAndroidManager.purchaseSignatureVerifiedEvent -= this.purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent -= this.purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent -= this.purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent -= this.purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent -= this.purchaseFailedEvent;
		IABAndroidManager.transactionsRestoredEvent -= this.transactionsRestoredEvent;
		IABAndroidManager.transactionRestoreFailedEvent -= this.transactionRestoreFailedEvent;
	}
	public virtual void purchaseSuccessful(string productIdentifier)
	{
		Debug.Log("purchased product: " + productIdentifier);
	}
	public virtual void purchaseFailed(string error)
	{
		Debug.Log("purchaseFailed: " + error);
	}
	public virtual void purchaseCancelled(string error)
	{
		Debug.Log("purchaseCancelled: " + error);
	}
	public virtual void itemDataRequestFailedEvent()
	{
		Debug.Log("itemDataRequestFailedEvent----");
	}
	public virtual void purchaseFailedEvent(string reason)
	{
		Debug.Log("-----------purchaseFailedEvent: " + reason + "-----");
	}
	/// <summary>
	/// Amazon success callback. It adds the package size to UserPrefs.coins, saves, tracks the
	/// purchase, and revives. reviveGame then takes 10 coins back, so a 50-coin package leaves a
	/// net gain of 40. A SKU outside the four packages is only logged.
	/// </summary>
	public virtual void purchaseSuccessfulEvent(AmazonReceipt receipt)
	{
		Debug.Log("-----------purchaseSuccessfulEvent: " + receipt.sku + "-----");
		if (receipt.sku == "coins50pkg")
		{
			UserPrefs.coins += 50;
			UserPrefs.Save();
			playHavenIAPTracker(receipt.sku);
			reviveGame();
		}
		if (receipt.sku == "coins150pkg")
		{
			UserPrefs.coins += 150;
			UserPrefs.Save();
			playHavenIAPTracker(receipt.sku);
			reviveGame();
		}
		if (receipt.sku == "coins300pkg")
		{
			UserPrefs.coins += 300;
			UserPrefs.Save();
			playHavenIAPTracker(receipt.sku);
			reviveGame();
		}
		if (receipt.sku == "coins600pkg")
		{
			UserPrefs.coins += 600;
			UserPrefs.Save();
			playHavenIAPTracker(receipt.sku);
			reviveGame();
		}
	}
	public virtual void purchaseUpdatesRequestFailedEvent()
	{
		Debug.Log("-----------purchaseUpdatesRequestFailedEven-----");
	}
	public virtual void onSdkAvailableEvent(bool isTestMode)
	{
		Debug.Log("-----------onSdkAvailableEvent. isTestMode: " + isTestMode);
	}
	public virtual void onGetUserIdResponseEvent(string userId)
	{
		Debug.Log("-----------onGetUserIdResponseEvent: " + userId + "-----");
	}
	public virtual void billingSupportedEvent(bool isSupported)
	{
		Debug.Log("billingSupportedEvent: " + isSupported);
	}
	public virtual void purchaseSignatureVerifiedEvent(string signedData, string signature)
	{
		Debug.Log("purchaseSignatureVerifiedEvent. signedData: " + signedData + ", signature: " + signature);
	}
	/// <summary>
	/// Google success callback, with the same crediting as the Amazon handler. For example,
	/// coins300pkg adds 300, then reviveGame takes 10, leaving +290. Unknown ids are only logged.
	/// </summary>
	public virtual void purchaseSucceededEvent(string productId)
	{
		Debug.Log("purchaseSucceededEvent: " + productId);
		if (productId == "coins50pkg")
		{
			UserPrefs.coins += 50;
			UserPrefs.Save();
			playHavenIAPTracker(productId);
			reviveGame();
		}
		if (productId == "coins150pkg")
		{
			UserPrefs.coins += 150;
			UserPrefs.Save();
			playHavenIAPTracker(productId);
			reviveGame();
		}
		if (productId == "coins300pkg")
		{
			UserPrefs.coins += 300;
			UserPrefs.Save();
			playHavenIAPTracker(productId);
			reviveGame();
		}
		if (productId == "coins600pkg")
		{
			UserPrefs.coins += 600;
			UserPrefs.Save();
			playHavenIAPTracker(productId);
			reviveGame();
		}
	}
	public virtual void purchaseCancelledEvent(string productId)
	{
		Debug.Log("purchaseCancelledEvent: " + productId);
	}
	public virtual void purchaseRefundedEvent(string productId)
	{
		Debug.Log("purchaseRefundedEvent: " + productId);
	}
	public virtual void transactionsRestoredEvent()
	{
		Debug.Log("transactionsRestoredEvent");
	}
	public virtual void transactionRestoreFailedEvent(string error)
	{
		Debug.Log("transactionRestoreFailedEvent: " + error);
	}
	/// <summary>
	/// Escape leaves to the main menu at any stage of this screen. Time.timeScale is global and
	/// persists across scene loads, so it is reset to 1 before loading.
	/// </summary>
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Time.timeScale = 1;
			Application.LoadLevel("MainMenu");
		}
		// The music is stopped on every frame while this component is enabled. reviveGame and
		// Restart restart it and disable the component, so this check no longer stops it.
		if (music.audio.isPlaying)
			music.audio.Stop();
		// The countdown only runs while the revive offer is showing.
		if (!UserPrefs.isRevive)
			countManager();
	}
	/// <summary>
	/// Ends the revive offer once the counter rounds to zero or below. Starting at 10 with factor
	/// 0.006, that takes roughly 1,580 frames (about 0.5 / 0.006 short of 10 / 0.006). Setting
	/// isRevive hands OnGUI over to the later panels.
	/// </summary>
	public virtual void countManager()
	{
		reviveCounter -= factor;
		if (Mathf.RoundToInt(reviveCounter) <= 0)
		{
			reviveCounter = 0;
			UserPrefs.isRevive = true;
		}
	}
	/// <summary>
	/// Branches are checked in order, so only one panel draws per frame. The order is: countdown
	/// while isRevive is false, then the coin dialogue, then the package list, then the review
	/// prompt, and finally the score panel.
	/// </summary>
	public virtual void OnGUI()
	{
		if (!UserPrefs.isRevive)
		{
			GUILayout.BeginArea(new Rect(0, Screen.height / 6, Screen.width, Screen.height * 2 / 3), reviveBg);
			GUILayout.BeginVertical();
			GUILayout.Space(Screen.height / 12);
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.Space(Screen.width / 3.10f);
			// The bar width shrinks with the counter. At 10 on a 640-pixel-wide screen it is about
			// 10 * 22.7 = 227 pixels, and it reaches 0 width when the countdown ends.
			GUILayout.Label("", timerBar, GUILayout.Width(reviveCounter * (Screen.width / 28.23f)), GUILayout.Height(Screen.height / 40));
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("", coins, GUILayout.Width(Screen.width * 0.1645f), GUILayout.Height(Screen.height * 0.07875f));
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("", tenCoins, GUILayout.Width(Screen.width * 0.665f), GUILayout.Height(Screen.height * 0.0775f));
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			// With 10 or more coins the game revives at once. Otherwise the counter is zeroed so
			// countManager sets isRevive on the next frame, and askForCoins makes that next frame
			// show the purchase dialogue.
			if (GUILayout.Button("", reviveButton, GUILayout.Width(Screen.width * 0.625f), GUILayout.Height(Screen.height * 0.0875f)))
			{
				if (UserPrefs.coins >= 10)
					reviveGame();
				else
				{
					reviveCounter = 0;
					askForCoins = true;
				}
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			// Zeroing the counter skips the rest of the countdown. askForCoins stays false here,
			// so play moves on to the review prompt or the score panel.
			if (GUILayout.Button("", skipButton, GUILayout.Width(Screen.width * 0.329f), GUILayout.Height(Screen.height * 0.04f)))
				reviveCounter = 0;
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Space(Screen.height / 12);
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
		else if (askForCoins)
		{
			GUILayout.BeginArea(new Rect(0, Screen.height / 4, Screen.width, Screen.height / 2), dialogueBg);
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("", headingAFC, GUILayout.Width(Screen.width / 1.54f), GUILayout.Height(Screen.height / 9.41f));
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("", questionAFC, GUILayout.Width(Screen.width / 1.91f), GUILayout.Height(Screen.height / 21.05f));
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			// Accepting swaps the dialogue for the package list. Declining clears the flag, which
			// drops through to the review prompt or the score panel.
			if (GUILayout.Button("", yesBtnAFC, GUILayout.Width(Screen.width * 0.2375f), GUILayout.Height(Screen.height * 0.07125f)))
			{
				showCoinPackages = true;
				askForCoins = false;
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("", skipBtnAFC, GUILayout.Width(Screen.width / 6.575f), GUILayout.Height(Screen.height / 23.43f)))
				askForCoins = false;
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
		else if (showCoinPackages)
		{
			GUILayout.BeginArea(new Rect(0, Screen.height / 8, Screen.width, Screen.height * 6 / 8), pkgBg);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			// Package buttons are listed from largest (600) to smallest (50). Each one only starts
			// a purchase. Coins are credited later by the store's success event, not here.
			if (GUILayout.Button("", pkg4Button, GUILayout.Width(Screen.width / 1.5f), GUILayout.Height((Screen.height / 1.05f) / 7.55f)))
			{
				if (!UserPrefs.isAmazon)
					IABAndroid.purchaseProduct("coins600pkg");
				else if (UserPrefs.isAmazon)
				{
					// Amazon builds request item data before each purchase request, with no SKU
					// list passed.
					AmazonIAP.initiateItemDataRequest(null);
					AmazonIAP.initiatePurchaseRequest("coins600pkg");
				}
			}
			GUILayout.Space(5);
			GUILayout.Label("", separateLine, GUILayout.Width(Screen.width / 1.5f), GUILayout.Height(2));
			GUILayout.Space(5);
			if (GUILayout.Button("", pkg3Button, GUILayout.Width(Screen.width / 1.5f), GUILayout.Height((Screen.height / 1.05f) / 7.55f)))
			{
				if (!UserPrefs.isAmazon)
					IABAndroid.purchaseProduct("coins300pkg");
				else if (UserPrefs.isAmazon)
				{
					AmazonIAP.initiateItemDataRequest(null);
					AmazonIAP.initiatePurchaseRequest("coins300pkg");
				}
			}
			GUILayout.Space(5);
			GUILayout.Label("", separateLine, GUILayout.Width(Screen.width / 1.5f), GUILayout.Height(2));
			GUILayout.Space(5);
			if (GUILayout.Button("", pkg2Button, GUILayout.Width(Screen.width / 1.5f), GUILayout.Height((Screen.height / 1.05f) / 7.55f)))
			{
				if (!UserPrefs.isAmazon)
					IABAndroid.purchaseProduct("coins150pkg");
				else if (UserPrefs.isAmazon)
				{
					AmazonIAP.initiateItemDataRequest(null);
					AmazonIAP.initiatePurchaseRequest("coins150pkg");
				}
			}
			GUILayout.Space(5);
			GUILayout.Label("", separateLine, GUILayout.Width(Screen.width / 1.5f), GUILayout.Height(2));
			GUILayout.Space(5);
			if (GUILayout.Button("", pkg1Button, GUILayout.Width(Screen.width / 1.5f), GUILayout.Height((Screen.height / 1.05f) / 7.55f)))
			{
				if (!UserPrefs.isAmazon)
					IABAndroid.purchaseProduct("coins50pkg");
				else if (UserPrefs.isAmazon)
				{
					AmazonIAP.initiateItemDataRequest(null);
					AmazonIAP.initiatePurchaseRequest("coins50pkg");
				}
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
			// A separate area under the packages, from 1/1.15 of the screen height down to the
			// bottom, holds the back button. Going back clears showCoinPackages and leaves
			// askForCoins false, so the next frame shows the review prompt or the score panel.
			GUILayout.BeginArea(new Rect(0, Screen.height / 1.15f, Screen.width, Screen.height - (Screen.height / 1.15f)));
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("", backBtn, GUILayout.Width(Screen.width / 5), GUILayout.Height(Screen.height / 9.52f)))
				showCoinPackages = false;
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
		}
		else if (!UserPrefs.isReview && UserPrefs.countForReview == 2)
		{
			GUILayout.BeginArea(new Rect(0, Screen.height / 6, Screen.width, Screen.height * 2 / 3), reviewBg);
			GUILayout.BeginVertical();
			GUILayout.Space(Screen.height / 12);
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("", upperText, GUILayout.Width(Screen.width * 0.4291f), GUILayout.Height(Screen.height * 0.08625f));
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("", middleText, GUILayout.Width(Screen.width * 0.55625f), GUILayout.Height(Screen.height * 0.1475f));
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("", reviewButton, GUILayout.Width(Screen.width * 0.50208f), GUILayout.Height(Screen.height * 0.0825f)))
			{
				// Opens the store page for the current build. Marking isReview and saving happens
				// for both buttons, so the prompt never returns either way.
				if (!UserPrefs.isAmazon)
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.breaking.blocks");
				else
					Application.OpenURL("https://www.amazon.com/gp/mas/dl/android/com.example.breaking.blocks");
				UserPrefs.isReview = true;
				UserPrefs.Save();
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("", thanksButton, GUILayout.Width(Screen.width * 0.30625f), GUILayout.Height(Screen.height * 0.03875f)))
			{
				UserPrefs.isReview = true;
				UserPrefs.Save();
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Space(Screen.height / 12);
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
		else
		{
			// Leaderboard submission happens once, on the first frame of the score panel. The
			// Swarm path takes priority when swarmFirstLaunch is set. The board is chosen by
			// matrixSize 3, 4 or 5. With any other size nothing is sent, but submitted is still
			// set.
			if (UserPrefs.swarmFirstLaunch && !submitted)
			{
				if (UserPrefs.matrixSize == 3)
					SwarmLeaderboard.submitScore(5455, BlockInstantiation.score);
				else if (UserPrefs.matrixSize == 4)
					SwarmLeaderboard.submitScore(UserPrefs.LEADERBOARD_ID4, BlockInstantiation.score);
				else if (UserPrefs.matrixSize == 5)
					SwarmLeaderboard.submitScore(UserPrefs.LEADERBOARD_ID5, BlockInstantiation.score);
				submitted = true;
			}
			else if (UserPrefs.isAmazon && !submitted)
			{
				// Amazon builds initialise GameCircle here too if Start has not already done so,
				// before submitting to the board for the current matrix size.
				if (UserPrefs.firstLaunch)
				{
					GameCircle.init(false);
					UserPrefs.firstLaunch = false;
					UserPrefs.Save();
				}
				if (UserPrefs.matrixSize == 3)
					GameCircle.submitScore("T3DHSF", BlockInstantiation.score);
				else if (UserPrefs.matrixSize == 4)
					GameCircle.submitScore("T3DHSF4", BlockInstantiation.score);
				else if (UserPrefs.matrixSize == 5)
					GameCircle.submitScore("T3DHSF5", BlockInstantiation.score);
				submitted = true;
			}
			GUILayout.BeginArea(new Rect(0, Screen.height / 4, Screen.width, Screen.height / 2), bgImage);
			GUILayout.Space(Screen.height / 9);
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("Total Score:\t" + BlockInstantiation.score, font);
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("Level Achieved:\t" + BlockInstantiation.gameLevel, font);
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Space(Screen.width / 5);
			// Main menu saves UserPrefs and restores the time scale before leaving the scene.
			if (GUILayout.Button("", mainMenu, GUILayout.Width(Screen.width * 0.2729f), GUILayout.Height(Screen.height * 0.1225f)))
			{
				UserPrefs.Save();
				Time.timeScale = 1;
				Application.LoadLevel("MainMenu");
			}
			GUILayout.FlexibleSpace();
			// Restart plays the music, restores the time scale, and disables this component, which
			// unsubscribes store events. It clears submitted before reloading the gameplay scene.
			if (GUILayout.Button("", restartGame, GUILayout.Width(Screen.width * 0.2708f), GUILayout.Height(Screen.height * 0.1225f)))
			{
				music.audio.Play();
				Time.timeScale = 1;
				enabled = false;
				submitted = false;
				Application.LoadLevel("GamePlay");
			}
			GUILayout.Space(Screen.width / 5);
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}
	/// <summary>
	/// Resumes the current game after a coin payment. Clearing showCoinPackages and setting
	/// isRevive ensures this screen shows no revive or purchase panel. 10 coins are deducted and
	/// saved, the global gameOver flag is cleared, and BlockInstantiation.reviveDestruction is
	/// called on a newly created instance. Disabling this component stops its Update and OnGUI and
	/// unsubscribes the store events.
	/// </summary>
	public virtual void reviveGame()
	{
		Debug.Log("In Revive Function");
		showCoinPackages = false;
		UserPrefs.isRevive = true;
		UserPrefs.coins -= 10;
		UserPrefs.Save();
		music.audio.Play();
		Time.timeScale = 1;
		BlockInstantiation.gameOver = false;
		blockInstantiation = new BlockInstantiation();
		blockInstantiation.reviveDestruction();
		enabled = false;
	}
}
