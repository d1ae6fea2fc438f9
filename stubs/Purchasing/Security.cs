// Stand-in for Unity IAP receipt validation (UnityEngine.Purchasing.Security): not Unity's code.
// A receipt is valid only if the stand-in store issued its TransactionID; anything else throws IAPSecurityException.
using System;
using System.Collections.Concurrent;
using Newtonsoft.Json.Linq;

namespace UnityEngine.Purchasing.Security
{
    public class IAPSecurityException : Exception
    {
        public IAPSecurityException(string message) : base(message) { }
    }

    public interface IPurchaseReceipt
    {
        string productID { get; }
        string transactionID { get; }
        DateTime purchaseDate { get; }
    }

    public enum GooglePurchaseState { Purchased, Cancelled, Refunded }

    public class GooglePlayReceipt : IPurchaseReceipt
    {
        public GooglePlayReceipt(string productID, string transactionID, string purchaseToken, DateTime purchaseDate)
        {
            this.productID = productID;
            this.transactionID = transactionID;
            this.purchaseToken = purchaseToken;
            this.purchaseDate = purchaseDate;
        }

        public string productID { get; }
        public string transactionID { get; }
        public string purchaseToken { get; }
        public DateTime purchaseDate { get; }
        public GooglePurchaseState purchaseState => GooglePurchaseState.Purchased;
    }

    // The obfuscated store keys; the stand-in has none.
    public static class GooglePlayTangle
    {
        public static byte[] Data() => Array.Empty<byte>();
    }

    public static class AppleTangle
    {
        public static byte[] Data() => Array.Empty<byte>();
    }

    public class CrossPlatformValidator
    {
        // TransactionID -> product id, for each purchase the stand-in store let pay.
        internal static readonly ConcurrentDictionary<string, string> issued = new ConcurrentDictionary<string, string>();

        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId) { }

        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            string transactionId;
            try { transactionId = (string)JObject.Parse(unityIAPReceipt)["TransactionID"]; }
            catch (Exception) { throw new IAPSecurityException("receipt is not JSON"); }
            if (transactionId == null || !issued.TryGetValue(transactionId, out string productId))
                throw new IAPSecurityException("receipt was not issued by the store");
            return new IPurchaseReceipt[] { new GooglePlayReceipt(productId, transactionId, "stand-in-token-" + transactionId, DateTime.UtcNow) };
        }
    }
}
