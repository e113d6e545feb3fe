// Stand-in for Unity Analytics. Not Unity's code; nothing is sent: each transaction is recorded.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static readonly List<string> transactions = new List<string>();

        public static void Transaction(string productId, decimal amount, string currency, string receiptPurchaseData, string signature)
        {
            transactions.Add(productId + " " + amount + " " + currency + " " + receiptPurchaseData);
        }
    }
}
