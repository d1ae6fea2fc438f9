/*
 * Builds an order-record request by reading amount, currency, product and transaction ID out of a
 * store receipt JSON. The raw receipt is sent along as well.
 */
namespace Com.Quavovel.Bowling.Api
{
    public class FraudDetection : Auth
    {
        public string receipt;
        public string storeType;
        public string amount;
        public string productID;
        public string currency;
        public string environment;
        public string quantity;
        public string transactionID;

        public FraudDetection(string _receipt, bool isSandbox)
        {
            IAPValidation iapValidation = new IAPValidation();
            UnityEngine.JsonUtility.FromJsonOverwrite(_receipt, iapValidation);

            amount = iapValidation.amount;
            currency = iapValidation.currency;
            // The environment label depends only on the caller's flag, not on anything in the
            // receipt.
            environment = isSandbox ? "Sandbox" : "Production";
            productID = iapValidation.product_id;
            quantity = iapValidation.quantity;
            storeType = "google";
            this.userID = DashboardManager.Instance.dashboardInfo.userID;
            this.Action = "SAVE_ORDER";
            transactionID = iapValidation.TransactionID;

            receipt = _receipt;
        }
    }
}
