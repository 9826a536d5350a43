/*
 * Callbacks that raise the ad lifecycle events, from loading through closing.
 */
namespace GoogleMobileAds.Common {
  internal interface IAdListener {
    void FireAdLoaded();

    void FireAdFailedToLoad(string message);

    void FireAdOpened();

    void FireAdClosing();

    void FireAdClosed();

    void FireAdLeftApplication();
  }
}
