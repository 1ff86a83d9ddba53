/*
 * Exposes a view's control, and NewInstance returns another control together with its view model
 * through an out parameter.
 */
using System.Windows.Controls;

using RalvoLio.ViewModels;

namespace OblaLio.Views
{
	public interface IView
	{
		Control Control
		{
			get;
		}

		Control NewInstance(out IBaseViewModel viewModel);
	}
}
