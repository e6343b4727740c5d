// Stand-in for the ad and analytics plug-ins (PlayHaven, TapjoyPlugin). Not a service: each call
// prints one line.
using UnityEngine;

namespace PlayHaven
{
	public enum PurchaseResolution { Buy }

	public class Purchase
	{
		public string productIdentifier, receipt;
		public int quantity;
	}

	public class PlayHavenManager
	{
		public static readonly PlayHavenManager instance = new PlayHavenManager();
		public void ContentRequest(string placement) => Engine.Print("PlayHaven content " + placement);
		public void ProductPurchaseTrackingRequest(Purchase purchase, PurchaseResolution resolution) =>
			Engine.Print($"PlayHaven tracks {resolution} of {purchase.quantity} {purchase.productIdentifier}");
	}
}

public static class TapjoyPlugin
{
	public static void ActionComplete(string actionId) => Engine.Print("Tapjoy action " + actionId);
}
