/*
 * Base view model that raises property notifications by name, stops raising them once disposed,
 * and disposes child view models while tolerating null.
 */
using OblaLio;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Melmedex.HistoryTracking.ViewModels
{
  public abstract class BaseViewModel : DisposableWithNotify, IBaseViewModel, INotifyPropertyChanged
  {
    #region Events

    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Notify raises this just before PropertyChanged with the same name, so both events fire at
    /// the same point.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanging;

    #endregion

    #region Methods

    /// <summary>
    /// When called from a property setter without an argument, CallerMemberName supplies that
    /// property's name.
    /// </summary>
    public void Notify([CallerMemberName] string name = null)
    {
      if (IsDisposed)
      {
        return;
      }

      if (PropertyChanging != null)
      {
        PropertyChanging(this, new PropertyChangedEventArgs(name));
      }

      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(name));
      }
    }

    protected void Dispose(IBaseViewModel viewModel)
    {
      viewModel?.Dispose();
    }

    #endregion
  }
}
