using System;
using System.Windows;
using System.Windows.Controls;
using RalvoLio.ViewModels;

namespace RalvoLio.Controls.Overlays
{
	/// <summary>
	/// Displays a set of examples of gestures by which a user can interact with an object
	/// </summary>
	public partial class GestureHintsControl : System.Windows.Controls.UserControl
	{
		public GestureHintsControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Moves the Updating subscription from the old model to the new one, so a replaced model
		/// no longer calls into this control.
		/// </summary>
		private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			var oldModel = e.OldValue as IToolGestureHintsViewModel;
			var newModel = e.NewValue as IToolGestureHintsViewModel;

			if (oldModel != null)
				oldModel.Updating -= ViewModel_Updating;

			if (newModel != null)
				newModel.Updating += ViewModel_Updating;
		}

		void ViewModel_Updating(object sender, EventArgs e)
		{

		}
	}
}
