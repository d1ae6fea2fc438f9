// Stand-in for Unity IAP (UnityEngine.Purchasing: billing): not Unity's code.
// The store answers unpaid: every purchase fails as PaymentDeclined, unless a test first calls
// StandardPurchasingModule.ApproveNextPurchase() (stand-in only), which makes the next one pay.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }

    public enum PurchaseProcessingResult { Complete }

    public enum PurchaseFailureReason { PaymentDeclined }

    public enum InitializationFailureReason { PurchasingUnavailable, AppNotKnown }

    public class StandardPurchasingModule
    {
        static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
        internal static int approved;

        public static StandardPurchasingModule Instance() => instance;

        // Stand-in only: the next purchase pays (one call, one purchase).
        public static void ApproveNextPurchase() { approved++; }
    }

    public class ProductDefinition
    {
        internal ProductDefinition(string id)
        {
            this.id = id;
            storeSpecificId = id;
        }

        public string id { get; }
        public string storeSpecificId { get; }
    }

    // The stand-in store prices every product as its test store does: 0.01 USD.
    public class ProductMetadata
    {
        public decimal localizedPrice = 0.01m;
        public string isoCurrencyCode = "USD";
        public string localizedPriceString = "$0.01";
    }

    public class Product
    {
        internal Product(ProductDefinition definition) { this.definition = definition; }

        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; } = new ProductMetadata();
        public bool availableToPurchase => true;
        public string receipt { get; internal set; }
    }

    public class ProductCollection
    {
        internal ProductCollection(Product[] all) { this.all = all; }

        public Product[] all { get; }

        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }

        public Product purchasedProduct { get; }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            if (products.All(p => p.id != id)) products.Add(new ProductDefinition(id));
            return this;
        }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener, builder.products.Select(d => new Product(d)).ToArray());
            listener.OnInitialized(store, store);
        }
    }

    class Store : IStoreController, IExtensionProvider, IAppleExtensions
    {
        readonly IStoreListener listener;

        public Store(IStoreListener listener, Product[] products)
        {
            this.listener = listener;
            this.products = new ProductCollection(products);
        }

        public ProductCollection products { get; }

        // A store answers later, not inside the call: at the end of the frame.
        public void InitiatePurchase(Product product)
        {
            Action answer = null;
            answer = () => { UnityEngine.Engine.EndOfFrame -= answer; Answer(product); };
            UnityEngine.Engine.EndOfFrame += answer;
        }

        void Answer(Product product)
        {
            if (StandardPurchasingModule.approved == 0)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            StandardPurchasingModule.approved--;
            string transactionId = Guid.NewGuid().ToString("N");
            Security.CrossPlatformValidator.issued[transactionId] = product.definition.id;
            product.receipt = "{\"Store\":\"StandInStore\",\"TransactionID\":\"" + transactionId +
                              "\",\"Payload\":\"stand-in-payload-" + transactionId + "\"}";
            listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        public T GetExtension<T>() => this is T t ? t : default;

        // Nothing was ever bought in this store, so nothing comes back.
        public void RestoreTransactions(Action<bool> callback) { callback?.Invoke(true); }
    }
}
