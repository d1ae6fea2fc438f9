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
    }

    public enum GooglePurchaseState { Purchased }

    public class GooglePlayReceipt : IPurchaseReceipt
    {
        internal GooglePlayReceipt(string productID, string purchaseToken)
        {
            this.productID = productID;
            this.purchaseToken = purchaseToken;
        }

        public string productID { get; }
        public string purchaseToken { get; }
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
        // TransactionID -> product id, for each purchase the stand-in store let pay (the server stand-in checks orders against it).
        internal static readonly ConcurrentDictionary<string, string> issued = new ConcurrentDictionary<string, string>();

        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId) { }

        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            string transactionId;
            try { transactionId = (string)JObject.Parse(unityIAPReceipt)["TransactionID"]; }
            catch (Exception) { throw new IAPSecurityException("receipt is not JSON"); }
            if (transactionId == null || !issued.TryGetValue(transactionId, out string productId))
                throw new IAPSecurityException("receipt was not issued by the store");
            return new IPurchaseReceipt[] { new GooglePlayReceipt(productId, "stand-in-token-" + transactionId) };
        }
    }
}
