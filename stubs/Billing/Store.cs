// Stand-in for the phone's app store billing: a purchase answers unpaid. Only a test's own call may
// set AnswerPaid; the game never does.
using System;

namespace Billing
{
	public static class Store
	{
		public static bool AnswerPaid { get; set; }

		/// <summary>Asks the store to buy the product; result gets whether it was paid.</summary>
		public static void Purchase(string productId, Action<bool> result)
		{
			UnityEngine.Debug.Log("Store purchase " + productId + ": " + (AnswerPaid ? "paid" : "unpaid"));
			result(AnswerPaid);
		}
	}
}
