/*
 * Sells four coin packages through one of two in-app billing back ends and credits the coins when
 * a purchase succeeds. OnGUI draws one button per package, and UserPrefs.isAmazon decides whether
 * a press starts an IABAndroid purchase or an AmazonIAP item data request followed by a purchase
 * request. The result comes back asynchronously through static events that OnEnable subscribes and
 * OnDisable removes. The success handlers add coins to UserPrefs, save, report the purchase to
 * PlayHaven and return to the SettingsMenu scene, while failure, cancel, refund and restore events
 * are only logged.
 */
using System;
using PlayHaven;
using UnityEngine;

[Serializable]
public class CoinsPkgMenu : MonoBehaviour
{
	public GUIStyle bg;

	public GUIStyle pkgBg;

	public GUIStyle pkg1Button;

	public GUIStyle pkg2Button;

	public GUIStyle pkg3Button;

	public GUIStyle pkg4Button;

	public GUIStyle separateLine;

	public GUIStyle backBtn;

	/// <summary>
	/// Holds the same four identifiers the buttons and handlers use as literals; as a public
	/// serialized field, a value saved in the Inspector replaces the one set in the constructor.
	/// </summary>
	public string[] productIdentifiers;

	public bool canMakePayments;

	/// <summary>
	/// Scratch fields for the last branch of purchaseSucceededEvent, which turns an unlisted
	/// product id into a coin count.
	/// </summary>
	public int length;

	public string words;

	public int amount;

	public CoinsPkgMenu()
	{
		productIdentifiers = new string[] { "coins50pkg", "coins150pkg", "coins300pkg", "coins600pkg" };
	}

	public virtual void Start()
	{
	}

	/// <summary>
	/// Reports a single bought unit to PlayHaven after the credit has been saved; the receipt is
	/// plain text built from the id, not a receipt from the store.
	/// </summary>
	public virtual void playHavenIAPTracker(string productId)
	{
		Purchase purchase = new Purchase();
		purchase.productIdentifier = productId;
		purchase.receipt = "Purchased 1 item of id " + productId;
		purchase.quantity = 1;
		PlayHavenManager.instance.ProductPurchaseTrackingRequest(purchase, PurchaseResolution.Buy);
	}

	public virtual void Update()
	{
		// Unity delivers the Android back key as Escape, so this leaves the store the same way the
		// back button does.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("SettingsMenu");
		}
	}

	/// <summary>
	/// These are static events, so each handler stays attached until OnDisable removes it; one
	/// purchaseFailedEvent method serves both back ends.
	/// </summary>
	public virtual void OnEnable()
	{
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

	/// <summary>
	/// Removes exactly the handlers OnEnable added, so a disabled or destroyed menu receives no
	/// billing callbacks.
	/// </summary>
	public virtual void OnDisable()
	{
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
	/// Credits an Amazon purchase by matching the SKU against the four packages; any other SKU adds
	/// nothing, yet the scene still switches to SettingsMenu. The total is saved before the
	/// PlayHaven report, so the credit is already stored if tracking throws.
	/// </summary>
	public virtual void purchaseSuccessfulEvent(AmazonReceipt receipt)
	{
		Debug.Log("-----------purchaseSuccessfulEvent: " + receipt.sku + "-----");
		if (receipt.sku == "coins50pkg")
		{
			UserPrefs.coins += 50;
			UserPrefs.Save();
			playHavenIAPTracker(receipt.sku);
		}
		if (receipt.sku == "coins150pkg")
		{
			UserPrefs.coins += 150;
			UserPrefs.Save();
			playHavenIAPTracker(receipt.sku);
		}
		if (receipt.sku == "coins300pkg")
		{
			UserPrefs.coins += 300;
			UserPrefs.Save();
			playHavenIAPTracker(receipt.sku);
		}
		if (receipt.sku == "coins600pkg")
		{
			UserPrefs.coins += 600;
			UserPrefs.Save();
			playHavenIAPTracker(receipt.sku);
		}
		Application.LoadLevel("SettingsMenu");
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
	/// Credits an IABAndroid purchase: listed packages add a fixed amount, specialOffer sets both
	/// grid lock flags instead of adding coins, and any other id falls to the parsing branch.
	/// </summary>
	public virtual void purchaseSucceededEvent(string productId)
	{
		Debug.Log("purchaseSucceededEvent: " + productId);
		if (productId == "coins50pkg")
		{
			UserPrefs.coins += 50;
			UserPrefs.Save();
			playHavenIAPTracker(productId);
		}
		else if (productId == "coins150pkg")
		{
			UserPrefs.coins += 150;
			UserPrefs.Save();
			playHavenIAPTracker(productId);
		}
		else if (productId == "coins300pkg")
		{
			UserPrefs.coins += 300;
			UserPrefs.Save();
			playHavenIAPTracker(productId);
		}
		else if (productId == "coins600pkg")
		{
			UserPrefs.coins += 600;
			UserPrefs.Save();
			playHavenIAPTracker(productId);
		}
		else if (productId == "specialOffer")
		{
			UserPrefs.gridFourGameLock = true;
			UserPrefs.gridFiveGameLock = true;
			UserPrefs.Save();
			playHavenIAPTracker(productId);
		}
		else
		{
			// Treats everything after the first five characters as the coin count: an id of
			// coins75 has length 7, Substring(5, 2) gives 75, and 75 coins are added. An id of
			// five characters or fewer, or one with a non-numeric tail, throws before anything is
			// saved or the scene changes.
			length = productId.Length;
			words = productId.Substring(5, length - 5);
			amount = int.Parse(words);
			UserPrefs.coins += amount;
			UserPrefs.Save();
			playHavenIAPTracker(productId);
		}
		// Leaving the store scene destroys this menu, and OnDisable then detaches its handlers.
		Application.LoadLevel("SettingsMenu");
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

	public virtual void OnGUI()
	{
		// The full-screen area with the bg style stays open until the final EndArea, so both inner
		// areas are placed relative to it and every BeginArea needs its EndArea in this order.
		GUILayout.BeginArea(new Rect(0f, 0f, Screen.width, Screen.height), bg);
		// The package panel covers the middle three quarters of the screen; Screen.height is an
		// int, so on an 800-pixel screen the panel starts at 100 and is 600 high.
		GUILayout.BeginArea(new Rect(0f, Screen.height / 8, Screen.width, Screen.height * 6 / 8), pkgBg);
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		// Buttons run from the largest package down to the smallest. Each is two thirds of the
		// screen wide and Screen.height / 1.05 / 7.55 high, about 101 pixels on an 800-pixel
		// screen.
		if (GUILayout.Button(string.Empty, pkg4Button, GUILayout.Width(Screen.width / 1.5f), GUILayout.Height(Screen.height / 1.05f / 7.55f)))
		{
			// IABAndroid buys by id directly, while the Amazon path first issues an item data
			// request with null and then the purchase request for the same id.
			if (!UserPrefs.isAmazon)
			{
				IABAndroid.purchaseProduct("coins600pkg");
			}
			else if (UserPrefs.isAmazon)
			{
				AmazonIAP.initiateItemDataRequest(null);
				AmazonIAP.initiatePurchaseRequest("coins600pkg");
			}
		}
		GUILayout.Space(5f);
		GUILayout.Label(string.Empty, separateLine, GUILayout.Width(Screen.width / 1.5f), GUILayout.Height(2f));
		GUILayout.Space(5f);
		if (GUILayout.Button(string.Empty, pkg3Button, GUILayout.Width(Screen.width / 1.5f), GUILayout.Height(Screen.height / 1.05f / 7.55f)))
		{
			if (!UserPrefs.isAmazon)
			{
				IABAndroid.purchaseProduct("coins300pkg");
			}
			else if (UserPrefs.isAmazon)
			{
				AmazonIAP.initiateItemDataRequest(null);
				AmazonIAP.initiatePurchaseRequest("coins300pkg");
			}
		}
		GUILayout.Space(5f);
		GUILayout.Label(string.Empty, separateLine, GUILayout.Width(Screen.width / 1.5f), GUILayout.Height(2f));
		GUILayout.Space(5f);
		if (GUILayout.Button(string.Empty, pkg2Button, GUILayout.Width(Screen.width / 1.5f), GUILayout.Height(Screen.height / 1.05f / 7.55f)))
		{
			if (!UserPrefs.isAmazon)
			{
				IABAndroid.purchaseProduct("coins150pkg");
			}
			else if (UserPrefs.isAmazon)
			{
				AmazonIAP.initiateItemDataRequest(null);
				AmazonIAP.initiatePurchaseRequest("coins150pkg");
			}
		}
		GUILayout.Space(5f);
		GUILayout.Label(string.Empty, separateLine, GUILayout.Width(Screen.width / 1.5f), GUILayout.Height(2f));
		GUILayout.Space(5f);
		if (GUILayout.Button(string.Empty, pkg1Button, GUILayout.Width(Screen.width / 1.5f), GUILayout.Height(Screen.height / 1.05f / 7.55f)))
		{
			if (!UserPrefs.isAmazon)
			{
				IABAndroid.purchaseProduct("coins50pkg");
			}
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
		// The back button strip starts at Screen.height / 1.15 and fills the rest, about 696 to
		// 800 on an 800-pixel screen; it opens after the panel's EndArea, so the two areas do not
		// nest.
		GUILayout.BeginArea(new Rect(0f, Screen.height / 1.15f, Screen.width, Screen.height - Screen.height / 1.15f));
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		if (GUILayout.Button(string.Empty, backBtn, GUILayout.Width(Screen.width / 5), GUILayout.Height(Screen.height / 9.52f)))
		{
			Application.LoadLevel("SettingsMenu");
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		GUILayout.EndArea();
	}

	public virtual void Main()
	{
	}
}
