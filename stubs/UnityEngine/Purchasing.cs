// Stand-in for the store behind UnityEngine.Purchasing: a billing service is not rebuilt. The store
// button's IAPButton asks it, and a second later it answers unpaid, with its reason, through
// onPurchaseFailed. Only a test's own call may set paid, which makes it answer through onPurchaseComplete.
using System;
using System.Collections;

namespace UnityEngine.Purchasing
{
	public class Product
	{
		public Product(string id)
		{
			this.id = id;
		}

		public string id { get; }
	}

	public enum PurchaseFailureReason
	{
		PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid,
		UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown
	}

	public class IAPButton : MonoBehaviour
	{
		public static bool paid;

		public string productId = "donate";
		public Action<Product> onPurchaseComplete;
		public Action<Product, PurchaseFailureReason> onPurchaseFailed;

		public void PurchaseProduct()
		{
			StartCoroutine(Odpowiedz());
		}

		IEnumerator Odpowiedz()
		{
			yield return new WaitForSeconds(1f);
			Product produkt = new Product(productId);
			if (paid)
				onPurchaseComplete(produkt);
			else
				onPurchaseFailed(produkt, PurchaseFailureReason.PurchasingUnavailable);
		}
	}
}
