// Stand-in for the in-app store plug-in (SmartIAP): nothing can be paid here, so every purchase
// answers unpaid and a restore finds nothing to restore.
using System;
using System.Collections.Generic;

public class SmartIAP
{
    static readonly SmartIAP instance = new SmartIAP ();

    /// <summary>What the store has sold; it stays empty.</summary>
    public readonly List<string> purchased = new List<string> ();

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
