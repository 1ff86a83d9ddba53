/*
 * View model contract that combines property-change notification and disposal with a Notify method
 * taking a name.
 */
using System;
using System.ComponentModel;

namespace Melmedex.HistoryTracking.ViewModels
{
  public interface IBaseViewModel : INotifyPropertyChanged, IDisposable
  {
    void Notify(string name);
  }
}
