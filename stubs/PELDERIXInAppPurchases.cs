// Stand-in for the PELDERIX in-app purchase service (billing, not rebuilt). It answers unpaid: a
// purchase fails and a restore finds nothing. Only a test's own call makes it answer paid.
using UnityEngine;

public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string Id);
    void PurchaseFailed(string Id);
}

public class PELDERIXInAppPurchases : MonoBehaviour
{
    public class Item
    {
        public string ID;
    }

    public Item[] SKUS;
    static bool answerPaid;

    public static void AnswerPaidInTests(bool paid) => answerPaid = paid;

    public static void PurchaseItem(string id, IGSSInAppPurchases listener)
    {
        Debug.Log("Billing: purchase of " + id + (answerPaid ? " paid" : " not paid"));
        if (answerPaid)
            listener.PurchaseSuccessful(id);
        else
            listener.PurchaseFailed(id);
    }

    public static void restorePurchases(IGSSInAppPurchases listener) => Debug.Log("Billing: no purchases to restore");
}
