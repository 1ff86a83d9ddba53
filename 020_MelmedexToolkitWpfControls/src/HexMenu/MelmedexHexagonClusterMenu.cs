using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.HexMenu
{
    /// <summary>
    /// A menu of hexagons clustered around a center: four corner items, an open state, and the item whose detail is
    /// shown (passed down to the items, which mark themselves detail-selected when it is them), styled by the toolkit's
    /// theme.
    /// </summary>
    public class MelmedexHexagonClusterMenu : Control
    {
        /// <summary>
        /// Identifies the <see cref="TopLeftItem"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TopLeftItemProperty = DependencyProperty.Register(nameof(TopLeftItem), typeof(object),
            typeof(MelmedexHexagonClusterMenu), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="TopRightItem"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TopRightItemProperty = DependencyProperty.Register(nameof(TopRightItem), typeof(object),
            typeof(MelmedexHexagonClusterMenu), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="BottomLeftItem"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BottomLeftItemProperty = DependencyProperty.Register(nameof(BottomLeftItem), typeof(object),
            typeof(MelmedexHexagonClusterMenu), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="BottomRightItem"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BottomRightItemProperty = DependencyProperty.Register(nameof(BottomRightItem), typeof(object),
            typeof(MelmedexHexagonClusterMenu), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="IsOpen"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register(nameof(IsOpen), typeof(bool),
            typeof(MelmedexHexagonClusterMenu), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Identifies the <see cref="IsDetailOpen"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDetailOpenProperty = DependencyProperty.Register(nameof(IsDetailOpen), typeof(bool),
            typeof(MelmedexHexagonClusterMenu), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Identifies the <see cref="DetailItem"/> dependency property. It is inherited, so every item of the menu sees it
        /// change.
        /// </summary>
        public static readonly DependencyProperty DetailItemProperty = DependencyProperty.Register(nameof(DetailItem), typeof(object),
            typeof(MelmedexHexagonClusterMenu), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the <see cref="SelectedItem"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(nameof(SelectedItem), typeof(object),
            typeof(MelmedexHexagonClusterMenu), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        static MelmedexHexagonClusterMenu()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexHexagonClusterMenu), new FrameworkPropertyMetadata(typeof(MelmedexHexagonClusterMenu)));
        }

        /// <summary>
        /// Gets or sets the top left item.
        /// </summary>
        public object TopLeftItem
        {
            get => GetValue(TopLeftItemProperty);
            set => SetValue(TopLeftItemProperty, value);
        }

        /// <summary>
        /// Gets or sets the top right item.
        /// </summary>
        public object TopRightItem
        {
            get => GetValue(TopRightItemProperty);
            set => SetValue(TopRightItemProperty, value);
        }

        /// <summary>
        /// Gets or sets the bottom left item.
        /// </summary>
        public object BottomLeftItem
        {
            get => GetValue(BottomLeftItemProperty);
            set => SetValue(BottomLeftItemProperty, value);
        }

        /// <summary>
        /// Gets or sets the bottom right item.
        /// </summary>
        public object BottomRightItem
        {
            get => GetValue(BottomRightItemProperty);
            set => SetValue(BottomRightItemProperty, value);
        }

        /// <summary>
        /// Gets or sets whether the menu is open.
        /// </summary>
        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        /// <summary>
        /// Gets or sets whether the detail of <see cref="DetailItem"/> is shown.
        /// </summary>
        public bool IsDetailOpen
        {
            get => (bool)GetValue(IsDetailOpenProperty);
            set => SetValue(IsDetailOpenProperty, value);
        }

        /// <summary>
        /// Gets or sets the item whose detail is shown.
        /// </summary>
        public object DetailItem
        {
            get => GetValue(DetailItemProperty);
            set => SetValue(DetailItemProperty, value);
        }

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }
    }
}
