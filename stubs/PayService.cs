// Stand-in for the game's billing service (not the real one): it charges nothing and answers
// unpaid; only a test's own call to AnswerPaidForTest makes it answer paid.
using UnityEngine;

static class PayService
{
	private static bool s_IsAnswerPaid;

	public static void AnswerPaidForTest(bool isPaid)
	{
		s_IsAnswerPaid = isPaid;
	}

	// Whether the price was paid.
	public static bool Pay(int money)
	{
		Debug.Log("[billing] charge " + money + ": " + (s_IsAnswerPaid ? "paid" : "unpaid"));
		return s_IsAnswerPaid;
	}
}
