using System.Windows;

namespace Melmedex.Toolkit.Wpf.Controls
{
	/// <summary>
	/// Represents the style of the focus frame.
	/// </summary>
	public class MelmedexFocusVisualStyle : Style
	{
	}
}
