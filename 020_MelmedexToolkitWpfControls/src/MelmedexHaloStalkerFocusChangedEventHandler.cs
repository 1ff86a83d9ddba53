namespace Melmedex.Toolkit.Wpf.Controls
{
	/// <summary>
	/// Handles the <see cref="MelmedexHaloStalkerControl.FocusChangedEvent"/> routed event.
	/// </summary>
	public delegate void MelmedexHaloStalkerFocusChangedEventHandler(object sender, MelmedexHaloStalkerFocusChangedEventArgs e);
}
