// Stand-in for the app store behind Unity IAP (App Store / Google Play billing): a store that lists the products
// the game configures at one set price and answers UNPAID. Initialising succeeds, every purchase is declined
// (PaymentDeclined), restoring succeeds with nothing restored. Answers arrive asynchronously, on the next frame,
// through a persistent hidden object whose Update delivers them on the main thread.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.StandIn
{
    public static class StandInStore
    {
        /// Setting: the price every product is listed at, and its currency.
        public static decimal price = 3.99m;
        public static string isoCurrencyCode = "USD";

        static bool approveForTest;
        static readonly HashSet<string> bought = new HashSet<string>();
        static readonly Queue<Action> answers = new Queue<Action>();
        static GameObject host;

        /// TEST-ONLY hook: while true, InitiatePurchase succeeds (the product gets a receipt and the listener's
        /// ProcessPurchase is called). Nothing in the game, the player or the settings can reach this; only tests may.
        public static void ApprovePurchasesForTest(bool approve) => approveForTest = approve;

        /// Forgets the purchases, the approval and the answers not yet delivered, as a new start of the program would.
        internal static void Reset()
        {
            approveForTest = false;
            bought.Clear();
            answers.Clear();
        }

        /// The store of the running platform, whose ids in IDs become the products' store-specific ids.
        internal static string StoreName =>
            Application.platform == RuntimePlatform.IPhonePlayer ? AppleAppStore.Name
            : Application.platform == RuntimePlatform.OSXPlayer ? "MacAppStore"
            : Application.platform == RuntimePlatform.Android ? GooglePlay.Name : null;

        static string PriceString
        {
            get
            {
                string amount = price.ToString("0.00", CultureInfo.InvariantCulture);
                return isoCurrencyCode == "USD" ? "$" + amount : amount + " " + isoCurrencyCode;
            }
        }

        internal static void Initialize(IStoreListener listener, List<ProductDefinition> definitions)
        {
            Product[] products = definitions.Select(d => new Product(d, new ProductMetadata(PriceString, price, isoCurrencyCode), true)).ToArray();
            foreach (Product p in products.Where(p => bought.Contains(p.definition.id))) Grant(p);
            var controller = new Controller(listener, new ProductCollection(products));
            Post(() =>
            {
                if (products.Length == 0) listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable, "No products available for purchase");
                else listener.OnInitialized(controller, controller);
            });
        }

        static void Grant(Product p)
        {
            p.transactionID = p.transactionID ?? Guid.NewGuid().ToString("N");
            p.receipt = "{\"Store\":\"" + (StoreName ?? "fake") + "\",\"TransactionID\":\"" + p.transactionID + "\",\"Payload\":\"\"}";
            bought.Add(p.definition.id);
        }

        static void Post(Action answer)
        {
            answers.Enqueue(answer);
            if (host != null) return;
            bool asset = Runtime.buildingAsset;
            Runtime.buildingAsset = false;
            try
            {
                host = new GameObject("StandInStore");
                host.AddComponent<Dispatcher>();
                Object.DontDestroyOnLoad(host);
            }
            finally { Runtime.buildingAsset = asset; }
        }

        sealed class Dispatcher : MonoBehaviour
        {
            void Update()
            {
                for (int n = answers.Count; n > 0; n--)
                {
                    Action answer = answers.Dequeue();
                    try { answer(); }
                    catch (Exception e) { Runtime.Report(e); }
                }
            }
        }

        sealed class Controller : IStoreController, IExtensionProvider, IAppleExtensions
        {
            readonly IStoreListener listener;
            public ProductCollection products { get; }

            public Controller(IStoreListener listener, ProductCollection products)
            {
                this.listener = listener;
                this.products = products;
            }

            public void InitiatePurchase(Product product)
            {
                Product p = product == null ? null : products.WithID(product.definition.id);
                if (p == null) Fail(product, PurchaseFailureReason.ProductUnavailable, "The product is not available in the store.");
                else if (approveForTest)
                {
                    Grant(p);
                    Post(() => listener.ProcessPurchase(new PurchaseEventArgs(p)));
                }
                else Fail(p, PurchaseFailureReason.PaymentDeclined, "The payment was declined.");
            }

            void Fail(Product product, PurchaseFailureReason reason, string message) => Post(() =>
            {
                if (listener is IDetailedStoreListener detailed)
                    detailed.OnPurchaseFailed(product, new PurchaseFailureDescription(product?.definition.id, reason, message));
                else listener.OnPurchaseFailed(product, reason);
            });

            public T GetExtension<T>() => typeof(T) == typeof(IAppleExtensions) ? (T)(object)this : default;

            public void RestoreTransactions(Action<bool, string> callback) => Post(() => callback?.Invoke(true, null));
        }
    }
}
