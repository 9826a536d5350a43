// Stand-in for the AdMob plug-in's AdRequest: a request for an ad, made by its Builder.
namespace GoogleMobileAds.Api {
  public class AdRequest {
    private AdRequest() {
    }

    public class Builder {
      public AdRequest Build() {
        return new AdRequest();
      }
    }
  }
}
