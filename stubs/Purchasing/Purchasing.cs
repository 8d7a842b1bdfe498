// Stand-in for Unity IAP (UnityEngine.Purchasing and UnityEngine.Purchasing.Extension), written from the game's
// calls in Purchaser.cs and IAPStoreManager.cs: the listener and controller interfaces, the product catalogue the
// game configures, and the purchase events. The store behind them is UnityEngine.StandIn.StandInStore.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing.Extension;
using UnityEngine.StandIn;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Mirrors the Unity IAP types the game calls: ConfigurationBuilder collects product
    /// definitions, each store-specific id picked by StandInStore.StoreName, and
    /// UnityPurchasing.Initialize hands them with the listener to StandInStore.
    /// </summary>
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid,
        UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown
    }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);
        void OnInitializeFailed(InitializationFailureReason error, string message);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEvent);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public interface IDetailedStoreListener : IStoreListener
    {
        void OnPurchaseFailed(Product product, PurchaseFailureDescription failureDescription);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool, string> callback);
    }

    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class GooglePlay { public const string Name = "GooglePlay"; }

    /// A product's identifiers per store (store name -> store-specific id).
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        internal readonly Dictionary<string, string> byStore = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores) byStore[store] = id;
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => byStore.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ProductDefinition
    {
        public string id { get; }
        public string storeSpecificId { get; }
        public ProductType type { get; }

        public ProductDefinition(string id, string storeSpecificId, ProductType type)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
            this.type = type;
        }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; }
        public decimal localizedPrice { get; }
        public string isoCurrencyCode { get; }

        public ProductMetadata(string priceString, decimal price, string currencyCode)
        {
            localizedPriceString = priceString;
            localizedPrice = price;
            isoCurrencyCode = currencyCode;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }
        public bool availableToPurchase { get; }
        public string receipt { get; internal set; }
        public string transactionID { get; internal set; }
        public bool hasReceipt => !string.IsNullOrEmpty(receipt);

        internal Product(ProductDefinition definition, ProductMetadata metadata, bool available)
        {
            this.definition = definition;
            this.metadata = metadata;
            availableToPurchase = available;
        }
    }

    public class ProductCollection
    {
        readonly Product[] products;
        internal ProductCollection(Product[] products) => this.products = products;

        public Product[] all => products;

        public Product WithID(string id) =>
            products.FirstOrDefault(p => p.definition.id == id) ?? products.FirstOrDefault(p => p.definition.storeSpecificId == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
        internal PurchaseEventArgs(Product product) => purchasedProduct = product;
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        ConfigurationBuilder() { }

        /// <summary>
        /// Both modules are ignored and every call returns a new, empty builder, whereas in Unity
        /// the modules passed here configure the stores that the builder works with.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type) => AddProduct(id, type, null);

        /// The store-specific id is the one listed for the store of the running platform, else the general id.
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            string specific = id;
            string store = StandInStore.StoreName;
            if (storeIDs != null && store != null && storeIDs.byStore.TryGetValue(store, out string s)) specific = s;
            products.RemoveAll(p => p.id == id);
            products.Add(new ProductDefinition(id, specific, type));
            return this;
        }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        StandardPurchasingModule() { }
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public static class UnityPurchasing
    {
        /// Connects to the store; the listener hears OnInitialized (or OnInitializeFailed) asynchronously.
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) => StandInStore.Initialize(listener, builder.products);
    }
}

namespace UnityEngine.Purchasing.Extension
{
    public interface IPurchasingModule { }

    public class PurchaseFailureDescription
    {
        public string productId { get; }
        public PurchaseFailureReason reason { get; }
        public string message { get; }

        public PurchaseFailureDescription(string productId, PurchaseFailureReason reason, string message)
        {
            this.productId = productId;
            this.reason = reason;
            this.message = message;
        }
    }
}
