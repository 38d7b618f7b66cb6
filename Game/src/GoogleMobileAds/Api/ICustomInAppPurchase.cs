/*
 * A custom in-app purchase that exposes its product id and records how it was resolved.
 */
using System.Runtime.CompilerServices;

namespace GoogleMobileAds.Api
{
    public interface ICustomInAppPurchase
    {
        string ProductId { get; }
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
