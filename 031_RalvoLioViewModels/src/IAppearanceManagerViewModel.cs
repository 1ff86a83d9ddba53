using System;
using System.Windows;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Interface representing an abstract appearance manager that selects the appearance of a
    /// desktop application according to user preferences
    /// </summary>
    public interface IAppearanceManagerViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets an Id selecting the skin presntable by this manager.
        /// </summary>
        /// <remarks>This follows a built-in skinning mechanism to change the appearance.</remarks>
        AppearanceSkinKey SkinId { get; }

        /// <summary>
        /// Gets a ToolkitSkinId selecting the skin presntable by this manager.
        /// </summary>
        /// <remarks>This follows the Toolkit's control overriding mechanism to use a different control set.</remarks>
        ComponentResourceKey ToolkitSkinId { get; }

        /// <summary>
        /// Occurs when the selected skin changes
        /// </summary>
        event EventHandler SkinIdChanged;

        /// <summary>
        /// Gets a special resource dictionary for colors.
        /// </summary>
        ResourceDictionary Colors { get; }
    }
}
