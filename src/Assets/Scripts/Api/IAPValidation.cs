/*
 * Plain data record for validating an in-app purchase; every field, including amount and quantity,
 * is held as a string.
 */
using UnityEngine;
using UnityEngine.Purchasing;

namespace Com.Quavovel.Bowling.Api {
    // IAP Validation
    public class IAPValidation {
        public string Store;
        public string TransactionID;
        public string product_id;
        public string amount;
        public string currency;
        public string Payload;
        public string quantity;
    }
}
