// Stand-in for the app store's in-app billing service: it always answers unpaid, which it logs.
// Only a test's own call to AnswerPaidOnceForTest (internal, seen only by the test assembly) makes
// the next purchase answer paid.
using System;
using UnityEngine;

public static class Billing
{
    public static event Action<string> purchaseSucceededEvent;

    static bool paidOnce;

    internal static void AnswerPaidOnceForTest()
    {
        paidOnce = true;
    }

    public static void purchaseProduct(string sku)
    {
        bool paid = paidOnce;
        paidOnce = false;
        Debug.Log("Billing " + sku + (paid ? ": paid" : ": unpaid"));
        if (paid && purchaseSucceededEvent != null)
        {
            purchaseSucceededEvent(sku);
        }
    }
}
