// Stand-in for the billing service. It answers every purchase unpaid; only a test's own call sets
// answerPaid.
using UnityEngine;

public interface IGSSInAppPurchases
{
    void PurchaseCanceled(string sku);
    void PurchaseSuccessful(string sku);
}

public static class GSSInAppPurchases
{
    public static bool answerPaid;

    public static void PurchaseItem(string sku, IGSSInAppPurchases listener)
    {
        Debug.Log("purchase asked: " + sku);
        if (answerPaid) listener.PurchaseSuccessful(sku);
        else listener.PurchaseCanceled(sku);
    }
}
