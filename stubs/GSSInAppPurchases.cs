// Stand-in for the in-app billing plug-in: no store is reached, so every purchase answers unpaid.
using UnityEngine;

public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string sku);
    void PurchaseFailed(string sku);
}

public static class GSSInAppPurchases
{
    public static void PurchaseItem(string sku, IGSSInAppPurchases listener)
    {
        Debug.Log("Billing: no store here, " + sku + " not bought");
        listener.PurchaseFailed(sku);
    }
}
