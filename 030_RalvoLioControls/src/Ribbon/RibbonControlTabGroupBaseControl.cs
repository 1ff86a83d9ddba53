using System.Windows;
using Melmedex.Toolkit.Wpf.Controls;
using RalvoLio.Controls.Generic;
using System.Windows.Controls;

namespace RalvoLio.Controls.Ribbon
{
    /// <summary> Represents the base control for ribbon control tab groups
    /// </summary>
    public class RibbonControlTabGroupBaseControl : UserControl
    {
        #region DependencyProperties

        /// <summary> Gets or sets whether the tab group is the default group.
        /// </summary>
        public bool IsDefaultGroup
        {
            // Defaults to true, so every group counts as the default group until a value is set.
            get { return (bool)GetValue(IsDefaultGroupProperty); }
            set { SetValue(IsDefaultGroupProperty, value); }
        }
        /// <summary> Dependency property definition for <see cref="IsDefaultGroup"/> </summary>
        public static readonly DependencyProperty IsDefaultGroupProperty =
            DependencyProperty.Register(nameof(IsDefaultGroup), typeof(bool), typeof(RibbonControlTabGroupBaseControl), new PropertyMetadata(true));
        #endregion DependencyProperties
    }
}
