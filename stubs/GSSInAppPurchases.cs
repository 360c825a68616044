// Stand-in for the billing service. It answers unpaid (PurchaseFailed); only a test's own call
// sets paid, and then it answers PurchaseSuccessful. Nothing is bought.
public interface IGSSInAppPurchases
{
	void PurchaseSuccessful(string id);
	void PurchaseFailed(string sku);
}

public static class GSSInAppPurchases
{
	public static bool paid;

	public static void PurchaseItem(string id, IGSSInAppPurchases listener)
	{
		if (paid)
		{
			listener.PurchaseSuccessful(id);
		}
		else
		{
			listener.PurchaseFailed(id);
		}
	}
}
