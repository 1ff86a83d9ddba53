using System;
using System.ComponentModel;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Base interface for all view-models
    /// </summary>
    public interface IBaseViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Notifies about a property change
        /// </summary>
        /// <param name="name">Name of the property</param>
        void Notify(string name);
    }
}
