namespace ChartboostSDK
{
	/// <summary>
	/// The options for the status bar behavior on more modern Android devices (Android Jelly Bean, API level 16, OS version 4.1)
	/// </summary>
	public enum CBStatusBarBehavior
	{
		/// <summary>
		/// Ignore the status bar behavior and have the ad use the full (virtual) state of the device
		/// Will hide the ad's close button under the virtual buttons
		/// </summary>
		Ignore,
		/// <summary>
		/// Respect the status bar behavior and only show the ad using the visible device state
		/// Will not hide the ad's close button under the virtual buttons, but will cause scaling issues
		/// </summary>
		RespectButtons,
		/// <summary>
		/// Respect the status bar behavior fully, only displaying the ad in the visible area and not doing any scaling
		/// Maintains aspect ratio of the ad; use this if you experience issues with size
		/// </summary>
		Respect
	}
}
