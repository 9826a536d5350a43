// Stand-in for the AdMob plug-in's BannerView and its banner client. The client keeps the banner's
// state (loaded, shown or hidden); nothing is loaded from a network.
namespace GoogleMobileAds.Api {
  using GoogleMobileAds.Common;

  public class BannerView {
    private readonly BannerClient client = new BannerClient();

    public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
      client.CreateBannerView(adUnitId, adSize, position);
    }

    public void LoadAd(AdRequest request) {
      client.LoadAd(request);
    }

    public void Show() {
      client.ShowBannerView();
    }

    public void Hide() {
      client.HideBannerView();
    }

    /// <summary>
    /// What the banner is now, for the host's show.
    /// </summary>
    public override string ToString() {
      return client.ToString();
    }
  }

  internal class BannerClient : IGoogleMobileAdsBannerClient {
    private string description;
    private bool loaded;
    private bool shown;

    public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) {
      description = adSize + " at " + position;
      shown = true;
    }

    public void LoadAd(AdRequest request) {
      loaded = true;
    }

    public void ShowBannerView() {
      shown = true;
    }

    public void HideBannerView() {
      shown = false;
    }

    public void DestroyBannerView() {
      loaded = false;
      shown = false;
    }

    public override string ToString() {
      return description + ", " + (loaded ? "loaded" : "not loaded") + ", " + (shown ? "shown" : "hidden");
    }
  }
}
