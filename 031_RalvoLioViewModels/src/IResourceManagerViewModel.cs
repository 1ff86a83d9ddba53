using System.Globalization;
using System.Windows;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Interface representing an abstract resource manager
    /// </summary>
    public interface IResourceManagerViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets the resource dictionary from this manager.
        /// </summary>
        ResourceDictionary Resources { get; }

        /// <summary>
        /// Sets the culture of this resource manager
        /// </summary>
        /// <param name="culture">Culture to set</param>
        void Localize(CultureInfo culture);
    }
}
