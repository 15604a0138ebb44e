// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service that cannot run here.
// No payment can be taken: the store declines every purchase. Only a test's own call may set
// StoreController.takesPayment, which makes it process the purchase instead.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }
    public enum InitializationFailureReason { }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public class ProductDefinition
    {
        public string id, storeSpecificId;
    }

    public class Product
    {
        public ProductDefinition definition;
        /// <summary>
        /// Every product is purchasable in this stub, whereas in Unity IAP this flag reflects what
        /// the store reports.
        /// </summary>
        public bool availableToPurchase = true;
        public Product(string id) { definition = new ProductDefinition { id = id, storeSpecificId = id }; }
    }

    public class ProductCollection : List<Product>
    {
        public Product WithID(string id) => Find(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal ProductCollection products = new ProductCollection();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            // The product type argument is ignored here, unlike Unity IAP, which keeps it in the
            // product's definition.
            products.Add(new Product(id));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new StoreController { listener = listener, products = builder.products };
            // OnInitialized runs at once inside Initialize, whereas Unity IAP reports
            // initialization later, after the store answers.
            listener.OnInitialized(store, store);
        }
    }

    public class StoreController : IStoreController, IExtensionProvider
    {
        public static bool takesPayment;
        internal IStoreListener listener;
        public ProductCollection products { get; internal set; }

        public void InitiatePurchase(Product product)
        {
            if (takesPayment)
            {
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            }
            else
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}

// Only has to exist for IAPmanager's using.
namespace UnityEngine.Purchasing.Security
{
    class Placeholder
    {
    }
}
