// Stand-in for the in-app store plug-in (SmartIAP): nothing can be paid here, so every purchase
// answers unpaid and a restore finds nothing to restore.
using System;

public class SmartIAP
{
    static readonly SmartIAP instance = new SmartIAP ();

    public static SmartIAP Instance () { return instance; }

    public void Purchase (string productId)
    {
        Console.WriteLine ("Store: " + productId + " not paid");
    }

    public void RestoreCompletedTransactions ()
    {
        Console.WriteLine ("Store: nothing to restore");
    }
}
