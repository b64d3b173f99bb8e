// Stands in for Unity IAP (UnityEngine.Purchasing): initialises with the products added, owns nothing, and every purchase is declined.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        ExistingPurchasePending,
        ProductUnavailable,
        SignatureInvalid,
        UserCancelled,
        PaymentDeclined,
        DuplicateTransaction,
        Unknown
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
    }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension
    {
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
        void RegisterPurchaseDeferredListener(Action<Product> callback);
    }

    public interface IStoreConfiguration
    {
    }

    public interface IGooglePlayConfiguration : IStoreConfiguration
    {
        void SetPublicKey(string key);
    }

    public interface IPurchasingModule
    {
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public static class AppleAppStore
    {
        public const string Name = "AppleAppStore";
    }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    /// <summary>Store-specific ids of one product, keyed by store name.</summary>
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly Dictionary<string, string> ids = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores) ids[store] = id;
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return ids.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ConfigurationBuilder
    {
        private class GooglePlayConfiguration : IGooglePlayConfiguration
        {
            /// <summary>
            /// Does nothing with the key here; in Unity IAP it sets the Google Play public key used
            /// to check purchase signatures.
            /// </summary>
            public void SetPublicKey(string key)
            {
            }
        }

        private readonly IStoreConfiguration configuration = new GooglePlayConfiguration();
        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            return new ConfigurationBuilder();
        }

        public T Configure<T>() where T : IStoreConfiguration
        {
            return configuration is T t ? t : default(T);
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            definitions.RemoveAll(d => d.id == id);
            // storeIDs is ignored and storeSpecificId is the product id itself; Unity IAP takes
            // the id that IDs gives for the current store, when there is one.
            definitions.Add(new ProductDefinition(id, id, type));
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public string storeSpecificId { get; private set; }
        public ProductType type { get; private set; }

        public ProductDefinition(string id, string storeSpecificId, ProductType type)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
            this.type = type;
        }
    }

    public class ProductMetadata
    {
        /// <summary>No store answers, so no price is known.</summary>
        public string localizedPriceString { get; private set; } = "";
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        /// <summary>
        /// Always true here; in Unity IAP it is false for a product the store does not offer.
        /// </summary>
        public bool availableToPurchase { get { return true; } }
        public bool hasReceipt { get; internal set; }

        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
            metadata = new ProductMetadata();
        }
    }

    public class ProductCollection
    {
        private readonly List<Product> products = new List<Product>();

        internal ProductCollection(IEnumerable<ProductDefinition> definitions)
        {
            foreach (ProductDefinition d in definitions) products.Add(new Product(d));
        }

        public Product WithID(string id)
        {
            return products.Find(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }

        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>Initialises at once: the listener gets OnInitialized with a store that knows the builder's products.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StandInStore store = new StandInStore(listener, builder.definitions);
            StandInStore.Current = store;
            // The listener is initialised before Initialize returns; Unity IAP calls OnInitialized
            // later, asynchronously.
            listener.OnInitialized(store, store);
        }
    }

    /// <summary>The stand-in's store: controller and extensions at once. Nothing is owned; a purchase is declined at the end of the next frame.</summary>
    public class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        /// <summary>Stand-in only: the store given to the last UnityPurchasing.Initialize, for tests.</summary>
        public static StandInStore Current { get; internal set; }

        private readonly IStoreListener listener;
        private Product pending;
        private int pendingFrame;

        static StandInStore()
        {
            Engine.FrameTick += () => { if (Current != null) Current.DeclinePending(); };
            Engine.WorldReset += () => { if (Current != null) Current.pending = null; };
        }

        public ProductCollection products { get; private set; }

        internal StandInStore(IStoreListener listener, IEnumerable<ProductDefinition> definitions)
        {
            this.listener = listener;
            products = new ProductCollection(definitions);
        }

        public void InitiatePurchase(Product product)
        {
            pending = product;
            pendingFrame = Time.frameCount;
        }

        private void DeclinePending()
        {
            Product product = pending;
            if (product == null || Time.frameCount <= pendingFrame) return;
            pending = null;
            listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
        }

        /// <summary>Stand-in only, for tests: the product is paid for (a purchase of it in flight is not declined) and the listener's ProcessPurchase runs. Nothing in the game calls it.</summary>
        public PurchaseProcessingResult SimulatePurchaseSucceeded(string productId)
        {
            Product product = products.WithID(productId);
            if (product == null) throw new ArgumentException("Unknown product: " + productId);
            if (pending == product) pending = null;
            product.hasReceipt = true;
            return listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        public T GetExtension<T>() where T : IStoreExtension
        {
            return this is T t ? t : default(T);
        }

        public void RestoreTransactions(Action<bool> callback)
        {
            // Answers at once with false and restores nothing; on iOS Unity IAP calls back later,
            // true on success, after passing restored purchases to ProcessPurchase.
            callback(false);
        }

        /// <summary>
        /// The callback is dropped and never runs; Unity IAP calls it when Apple defers a purchase,
        /// such as one waiting for a parent's approval.
        /// </summary>
        public void RegisterPurchaseDeferredListener(Action<Product> callback)
        {
        }
    }
}
