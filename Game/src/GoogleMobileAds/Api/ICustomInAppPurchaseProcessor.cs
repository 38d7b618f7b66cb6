/*
 * Receives each custom in-app purchase so it can be handled.
 */
using System.Runtime.CompilerServices;

namespace GoogleMobileAds.Api
{
    public interface ICustomInAppPurchaseProcessor
    {
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
