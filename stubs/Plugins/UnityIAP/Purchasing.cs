// Stand-in for Unity IAP: a local store with the builder's products; a purchase answers unpaid
// unless a test completes it with StandInStore.Complete.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public enum InitializationFailureReason
    {
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : class;
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public class IDs : IEnumerable
    {
        internal Dictionary<string, string> byStore = new Dictionary<string, string>();

        public void Add(string id, string store)
        {
            byStore[store] = id;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return byStore.GetEnumerator();
        }
    }

    public class ProductDefinition
    {
        public string id;
        public string storeSpecificId;
    }

    public class Product
    {
        public ProductDefinition definition;
        /// <summary>
        /// Every product is purchasable here; Unity IAP sets this flag from what the store reports
        /// for the product.
        /// </summary>
        public bool availableToPurchase = true;
    }

    public class ProductCollection
    {
        internal List<Product> all = new List<Product>();

        public Product WithID(string id)
        {
            return all.Find(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;

        public PurchaseEventArgs(Product product)
        {
            purchasedProduct = product;
        }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        // The store stands in for Google Play, so its own id is the one given for "GooglePlay".
        public void AddProduct(string id, ProductType type, IDs storeIDs)
        {
            string storeId;
            storeIDs.byStore.TryGetValue("GooglePlay", out storeId);
            // The product type is ignored here, while Unity IAP keeps it in the product's
            // definition.
            products.Add(new ProductDefinition { id = id, storeSpecificId = storeId ?? id });
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StandInStore store = new StandInStore { listener = listener };
            foreach (ProductDefinition d in builder.products)
            {
                store.products.all.Add(new Product { definition = d });
            }
            StandInStore.current = store;
            // Initialization finishes at once, inside this call, with no store to reach; Unity IAP
            // reports OnInitialized later, once the store has answered.
            listener.OnInitialized(store, store);
        }
    }

    public class StandInStore : IStoreController, IExtensionProvider
    {
        internal static StandInStore current;
        internal IStoreListener listener;

        public ProductCollection products { get; } = new ProductCollection();

        // No payment is ever made here.
        public void InitiatePurchase(Product product)
        {
            listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
        }

        // This store has no platform extensions.
        public T GetExtension<T>() where T : class
        {
            return null;
        }

        // For tests only: completes a paid purchase of the product on the initialized store.
        public static PurchaseProcessingResult Complete(string productId)
        {
            Product product = current.products.WithID(productId);
            return current.listener.ProcessPurchase(new PurchaseEventArgs(product));
        }
    }
}
