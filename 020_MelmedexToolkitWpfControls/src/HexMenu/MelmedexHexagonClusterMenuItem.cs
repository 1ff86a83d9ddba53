using System.Windows;
using System.Windows.Markup;

namespace Melmedex.Toolkit.Wpf.Controls.HexMenu
{
    /// <summary>
    /// Represents an item of a MelmedexHexagonCluster.
    /// </summary>
    /// <seealso cref="MelmedexTabItem" />
    public class MelmedexHexagonClusterMenuItem
        : MelmedexTabItem
    {
        /// <summary>
        /// Identifies the IsMirror attached dependency property.
        /// </summary>
        public static readonly DependencyProperty IsMirrorProperty;

        /// <summary>
        /// Identifies the hex cluster item state attached property.
        /// </summary>
        public static readonly DependencyProperty StateProperty;

        /// <summary>
        /// Identifies the IsTop dependency property.
        /// </summary>
        public static readonly DependencyProperty IsTopProperty;

        /// <summary>
        /// Registers the attached properties and IsTop once per type, before any item or XAML use
        /// of them.
        /// </summary>
        static MelmedexHexagonClusterMenuItem()
        {
            // Attached and inherited: set it on a container and every descendant element reads the
            // same value unless it sets its own.
            IsMirrorProperty = DependencyProperty.RegisterAttached("IsMirror", typeof(bool), typeof(MelmedexHexagonClusterMenuItem), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));
            // Inherited like IsMirror; None is the value wherever no ancestor sets a state.
            StateProperty = DependencyProperty.RegisterAttached("State", typeof(MelmedexHexagonClusterMenuItemState), typeof(MelmedexHexagonClusterMenuItem), new FrameworkPropertyMetadata(MelmedexHexagonClusterMenuItemState.None, FrameworkPropertyMetadataOptions.Inherits));
            // IsTop is a normal property, but it still carries Inherits, so descendants of an item
            // read the item's value.
            IsTopProperty = DependencyProperty.Register("IsTop", typeof(bool), typeof(MelmedexHexagonClusterMenuItem), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexHexagonClusterMenuItem), new FrameworkPropertyMetadata(typeof(MelmedexHexagonClusterMenuItem)));
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is top item.
        /// </summary>
        public bool IsTop
        {
            get { return (bool)GetValue(IsTopProperty); }
            set { SetValue(IsTopProperty, value); }
        }

        /// <summary>
        /// Mirror Attached Property.
        /// </summary>
        /// <seealso cref="Melmedex.Toolkit.Wpf.Controls.HexMenu.MelmedexHexagonClusterMenuItem.IsMirrorProperty"/>
        public bool IsMirror
        {
            // The instance property reads the same attached property as GetIsMirror, so both show
            // the inherited value.
            get { return (bool)GetValue(IsMirrorProperty); }
            set { SetValue(IsMirrorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the active state of the hex item.
        /// </summary>
        /// <value>
        /// The active state of the hex item.
        /// </value>
        public MelmedexHexagonClusterMenuItemState State
        {
            // Reads the same attached State that GetState and SetState use on any element.
            get { return (MelmedexHexagonClusterMenuItemState)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        /// <summary>
        /// Gets the value of the IsMirror attached property.
        /// </summary>
        /// <param name="obj">The object to query.</param>
        /// <returns>The IsMirror value.</returns>
        /// <seealso cref="Melmedex.Toolkit.Wpf.Controls.HexMenu.MelmedexHexagonClusterMenuItem.IsMirrorProperty"/>
        public static bool GetIsMirror(DependencyObject obj)
        {
            // obj must not be null; calling GetValue on a null reference throws
            // NullReferenceException.
            return (bool)obj.GetValue(IsMirrorProperty);
        }

        /// <summary>
        /// Sets the value of the IsMirror attached property.
        /// </summary>
        /// <param name="obj">The object to set the value on.</param>
        /// <param name="value">The value.</param>
        /// <seealso cref="Melmedex.Toolkit.Wpf.Controls.HexMenu.MelmedexHexagonClusterMenuItem.IsMirrorProperty"/>
        public static void SetIsMirror(DependencyObject obj, bool value)
        {
            // A local value set here is inherited by all descendants of obj that have no local
            // value of their own.
            obj.SetValue(IsMirrorProperty, value);
        }

        /// <summary>
        /// Gets the value of the State attached property.
        /// </summary>
        /// <param name="obj">The object to query.</param>
        /// <returns>The State value.</returns>
        /// <seealso cref="Melmedex.Toolkit.Wpf.Controls.HexMenu.MelmedexHexagonClusterMenuItem.StateProperty"/>
        public static MelmedexHexagonClusterMenuItemState GetState(DependencyObject obj)
        {
            return (MelmedexHexagonClusterMenuItemState)obj.GetValue(StateProperty);
        }

        /// <summary>
        /// Sets the value of the State attached property.
        /// </summary>
        /// <param name="obj">The object to set the value on.</param>
        /// <param name="value">The value.</param>
        /// <seealso cref="Melmedex.Toolkit.Wpf.Controls.HexMenu.MelmedexHexagonClusterMenuItem.StateProperty"/>
        public static void SetState(DependencyObject obj, MelmedexHexagonClusterMenuItemState value)
        {
            // Setting State on a container pushes it down to every descendant item that does not
            // set State locally.
            obj.SetValue(StateProperty, value);
        }
    }
}
