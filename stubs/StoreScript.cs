// Stand-in for the in-app billing component: no store is reached, so every purchase answers unpaid.
// Only a test's own call (PayForTest) makes a purchase pay.
using System;
using UnityEngine;

public class StoreScript : MonoBehaviour {
	public event Action<string> SuccessfullPurchase_Event;
	public event Action FailPurchase_Event;

	public void PurchaseProduct(string productId) {
		Debug.Log("StoreScript.PurchaseProduct " + productId + ": unpaid");
		if (FailPurchase_Event != null) FailPurchase_Event();
	}
	public void consumeProduct(string productId) { Debug.Log("StoreScript.consumeProduct " + productId); }

	internal static void PayForTest(StoreScript store, string productId) {
		if (store.SuccessfullPurchase_Event != null) store.SuccessfullPurchase_Event(productId);
	}
}
