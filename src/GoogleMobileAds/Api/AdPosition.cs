/*
 * Screen anchor positions for placing a banner ad.
 */
namespace GoogleMobileAds.Api {
  public enum AdPosition {
    Top,
    Bottom,
    TopLeft,
    TopRight,
    BottomLeft,
    BottomRight
  }
}
