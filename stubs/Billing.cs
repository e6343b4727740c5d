// Stand-in for the billing plug-ins (Google Play: IABAndroid, IABAndroidManager; Amazon: AmazonIAP,
// AmazonIAPManager, AmazonReceipt). Not a store: every purchase answers unpaid, by raising the
// plug-in's failed event. Only a test's own call may set answersPaid; then it raises the success event.
using System;
using UnityEngine;

/// <summary>
/// Each purchase is answered synchronously inside the purchase call by raising the manager's
/// success or failed event, unlike the real plug-ins, which report store results later; no other
/// event ever fires.
/// </summary>
public static class IABAndroid
{
	public static bool answersPaid;

	public static void init(string publicKey) => Engine.Print("IABAndroid.init");

	public static void purchaseProduct(string productId)
	{
		Engine.Print("IABAndroid.purchaseProduct " + productId + (answersPaid ? ": paid" : ": unpaid"));
		IABAndroidManager.Answer(productId, answersPaid);
	}
}

public static class IABAndroidManager
{
	public static event Action<bool> billingSupportedEvent;
	public static event Action<string, string> purchaseSignatureVerifiedEvent;
	public static event Action<string> purchaseSucceededEvent, purchaseCancelledEvent, purchaseRefundedEvent, purchaseFailedEvent, transactionRestoreFailedEvent;
	public static event Action transactionsRestoredEvent;

	internal static void Answer(string productId, bool paid)
	{
		if (paid) purchaseSucceededEvent?.Invoke(productId);
		else purchaseFailedEvent?.Invoke("unpaid: " + productId);
	}
}

public class AmazonReceipt
{
	public string sku;
}

public static class AmazonIAP
{
	public static bool answersPaid;

	public static void initiateItemDataRequest(string[] items) => Engine.Print("AmazonIAP.initiateItemDataRequest");

	public static void initiatePurchaseRequest(string sku)
	{
		Engine.Print("AmazonIAP.initiatePurchaseRequest " + sku + (answersPaid ? ": paid" : ": unpaid"));
		AmazonIAPManager.Answer(sku, answersPaid);
	}
}

public static class AmazonIAPManager
{
	public static event Action itemDataRequestFailedEvent, purchaseUpdatesRequestFailedEvent;
	public static event Action<string> purchaseFailedEvent, onGetUserIdResponseEvent;
	public static event Action<AmazonReceipt> purchaseSuccessfulEvent;
	public static event Action<bool> onSdkAvailableEvent;

	internal static void Answer(string sku, bool paid)
	{
		if (paid) purchaseSuccessfulEvent?.Invoke(new AmazonReceipt { sku = sku });
		else purchaseFailedEvent?.Invoke("unpaid: " + sku);
	}
}
