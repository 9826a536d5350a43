namespace GoogleMobileAds.Api {
  /// <summary>
  /// Constants for specifying the user's gender.
  /// </summary>
  public enum Gender {
    /// <summary>
    /// Unknown comes first, so it is the default value, 0.
    /// </summary>
    Unknown,
    Male,
    Female
  }
}
