/*
 * Tells the server that the benefits of an in-app purchase, identified by product and transaction
 * ID, were delivered for the current user.
 */
namespace Com.Quavovel.Bowling.Api
{
    public class IapBenefitConfirmation : Auth
    {
        public string productID;
        public string transactionID;
        public IapBenefitConfirmation(string prodID, string transID)
        {
            this.userID = DashboardManager.Instance.dashboardInfo.userID;
            this.Action = "COMPLETE_TRANSACTION";
            productID = prodID;
            transactionID = transID;
        }
    }
}
