// Stand-in for the in-app billing plugin (IAPPlugin): it prints what was asked and always answers
// unpaid: no purchase is ever completed, so InAppConsoli.onSuccess is never called from here.
using System;

public static class IAPPlugin
{
    public static void BuyProduct(string sku)
    {
        Console.WriteLine("IAPPlugin: purchase of " + sku + " asked; not paid");
    }

    public static void RestorePurchases()
    {
        Console.WriteLine("IAPPlugin: restore purchases asked; nothing to restore");
    }
}
