namespace NativeDialogModes
{
	// Represents dialog modes options for using native dialog in Unity 
	public enum eModes
	{
		/// <summary>
		/// Dialog shown inside an embedded web view.
		/// </summary>
		WEBVIEW_DIALOG_MODE,
		/// <summary>
		/// Share dialog by switching to the native app.
		/// </summary>
		FAST_APP_SWITCH_SHARE_DIALOG
	}
}
