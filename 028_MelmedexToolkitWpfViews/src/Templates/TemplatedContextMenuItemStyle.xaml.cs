#region Using Directives

using System.Windows;

#endregion

namespace Melmedex.Toolkit.Wpf.Views.Templates
{
    /// <summary>
    /// Defines the shared templated context menu item style resource dictionary.
    /// </summary>
    public partial class TemplatedContextMenuItemStyle : ResourceDictionary
    {
        #region Private Properties

        /// <summary>
        /// One shared dictionary is built when the type is first used, so every read of ItemStyle
        /// looks up the same Style object instead of loading the XAML again.
        /// </summary>
        private static readonly ResourceDictionary _instance = new TemplatedContextMenuItemStyle();

        #endregion

        #region Public Constants

        /// <summary>
        /// The ItemStyle key.
        /// </summary>
        public const string ItemStyleKey = "ItemStyleKey";

        #endregion

        #region Public Static Properties

        /// <summary>
        /// Gets the ItemStyle style.
        /// </summary>
        public static Style ItemStyle => _instance[ItemStyleKey] as Style;

        #endregion

        #region Constructors

        /// <summary>
        /// The constructor is private, so the only instance is the static one and callers go
        /// through ItemStyle.
        /// </summary>
        private TemplatedContextMenuItemStyle()
        {
            InitializeComponent();
        }

        #endregion
    }
}
