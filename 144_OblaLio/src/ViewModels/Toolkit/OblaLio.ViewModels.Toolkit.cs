using System.ComponentModel;
using System.Windows;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Radial;

namespace OblaLio.ViewModels.Toolkit
{
	/// <summary>
	/// View model for the bracket-style overlay drawn around Target; raises PropertyChanged so
	/// bound views refresh when values change.
	/// </summary>
	public interface IBracketHudViewModel : INotifyPropertyChanged
	{
		/// <summary>
		/// Set by the UI.
		/// Defines the rectangle in screen coordinates around which this object is drawn.
		/// </summary>
		Rect Target { get; }

		/// <summary>
		/// ToolGuidesViewModel. Available for data-binding in the view
		/// </summary>
		IOptionContainerViewModel ToolGuides { get; }

		/// <summary>
		/// OptionsViewModel. Available for data-binding in the view
		/// </summary>
		IOptionContainerViewModel Options { get; }

		/// <summary>
		/// Current ToolState as a string (same as that which drives the counter in the status bar)
		/// </summary>
		string ToolState { get; }
	}

	/// <summary>
	/// Options is an ObservableCollection, so adding or removing buttons updates the bound radial
	/// menu without replacing the collection.
	/// </summary>
	public interface IRadialMenuViewModel : INotifyPropertyChanged
	{
		/// <summary>
		/// Radial option buttons. Available for data-binding in the view
		/// </summary>
		System.Collections.ObjectModel.ObservableCollection<IRadialButtonViewModel> Options { get; }
	}
}
