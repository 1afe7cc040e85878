namespace ChartboostSDK
{
	/// <summary>
	/// Values that denote the Levels Reached event type.
	/// </summary>
	public enum CBLevelType
	{
		/// <summary>
		/// Represents the value for a player's highest level reached.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,
		/// <summary>
		/// Represents the value for a player's current area or region reached.
		/// </summary>
		CURRENT_AREA,
		/// <summary>
		/// Represents the value for a player's character level reached.
		/// </summary>
		CHARACTER_LEVEL,
		/// <summary>
		/// Represents the value for a player's quest completed.
		/// </summary>
		OTHER_SEQUENTIAL,
		/// <summary>
		/// Represents the value for progress in a non sequential game event.
		/// </summary>
		OTHER_NONSEQUENTIAL
	};

	/// <summary>
	/// Enum representing the ios7 status bar behavior options when an interstitial, more apps, or rewarded 
	/// window appears.
	/// </summary>
	public enum CBStatusBarBehavior
	{
		/// <summary>
		/// The SDK will leave the OS behavior as-is.  No attempt will be made to hide or show the status bar.
		/// </summary>
		Ignore,
		/// <summary>
		/// When the ad is displayed, the SDK will adhere to the current UIViewcontroller preferences.    When the 
		/// ad is dismissed, the SDK will hide the status bar if it was previously hidden.  This option does not 
		/// apply to iOS 6.
		/// </summary>
		RespectButtons,
		/// <summary>
		/// The SDK forces the absence or presence of the status bar depending on the orientation of the ad.  When
		/// the ad is dismissed, the status bar is returned to whatever state it was prior to ad presentation.  This
		/// option does not apply to iOS 6.
		/// </summary>
		Respect
	};

	/// <summary>
	/// Enum representing the result of trying to open a CBUri.
	/// </summary>
	public enum CBClickError
	{
		/// <summary>
		/// The uri provided was malformed and could not be parsed.
		/// </summary>
		UriInvalid,
		/// <summary>
		/// The type of the uri was not identified and handled.
		/// </summary>
		UriUnrecognized,
		/// <summary>
		/// The ad was not clicked due to strict age gate enforcement.
		/// </summary>
		AgeGateFailure,
		/// <summary>
		/// An internal error occurred when trying to open the uri.
		/// </summary>
		Internal
	};
}
