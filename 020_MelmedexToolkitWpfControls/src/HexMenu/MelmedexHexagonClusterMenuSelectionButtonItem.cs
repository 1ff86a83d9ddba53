/*
 * Hosts a selection button inside the hexagon cluster menu and exposes that button's guide
 * geometry as its own. Once a template is applied, OnApplyTemplate finds the PART_SelectionButton
 * element, keeps it in PartSelectionButton and subscribes to its geometry-changed event, which is
 * re-raised with this item as sender. GetControlGuideGeometry asks that same button for its
 * geometry. ExpandDirection is coerced to Left or Right, while ItemsSource, ItemTemplate and
 * SelectedIndex are only stored here for the template to bind.
 */
using Melmedex.Toolkit.Wpf.Guides;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls.HexMenu
{
    [TemplatePart(Name = "PART_SelectionButton", Type = typeof(MelmedexSelectionButton))]
    public class MelmedexHexagonClusterMenuSelectionButtonItem : MelmedexHexagonClusterMenuItem, IMelmedexControlGuideGeometryProvider, IMelmedexControlGuideGeometryChanged
    {
        /// <summary>
        /// Coercion runs on every value set, and there is no change callback, so the coerced value
        /// is the only effect of setting this property here.
        /// </summary>
        public static readonly DependencyProperty ExpandDirectionProperty =
            DependencyProperty.Register(
                nameof(ExpandDirection),
                typeof(ExpandDirection),
                typeof(MelmedexHexagonClusterMenuSelectionButtonItem),
                new FrameworkPropertyMetadata(ExpandDirection.Left, default(PropertyChangedCallback), CoerceExpandDirection));

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(
                nameof(ItemsSource),
                typeof(IEnumerable),
                typeof(MelmedexHexagonClusterMenuSelectionButtonItem),
                new FrameworkPropertyMetadata());

        public static readonly DependencyProperty ItemTemplateProperty =
            DependencyProperty.Register(
                nameof(ItemTemplate),
                typeof(DataTemplate),
                typeof(MelmedexHexagonClusterMenuSelectionButtonItem),
                new FrameworkPropertyMetadata());

        /// <summary>
        /// Starts at 0 with no coercion or validation, so nothing here keeps it within the range of
        /// ItemsSource.
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register(
                nameof(SelectedIndex),
                typeof(int),
                typeof(MelmedexHexagonClusterMenuSelectionButtonItem),
                new FrameworkPropertyMetadata(0));

        public event System.EventHandler ControlGuideGeometryChanged;

        public MelmedexSelectionButton PartSelectionButton
        {
            get;
            protected set;
        }

        public ExpandDirection ExpandDirection
        {
            get { return (ExpandDirection)GetValue(ExpandDirectionProperty); }
            set { SetValue(ExpandDirectionProperty, value); }
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        /// <summary>
        /// Any value other than Right becomes Left, including Up, Down or a value that is not an
        /// ExpandDirection; for example, setting Down leaves ExpandDirection reading Left.
        /// </summary>
        private static object CoerceExpandDirection(DependencyObject d, object basevalue)
        {
            // only allow left or right
            if (basevalue is ExpandDirection)
            {
                ExpandDirection value = (ExpandDirection)basevalue;
                if (value == ExpandDirection.Right)
                {
                    return ExpandDirection.Right;
                }
            }

            return ExpandDirection.Left;
        }

        static MelmedexHexagonClusterMenuSelectionButtonItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexHexagonClusterMenuSelectionButtonItem),
                new FrameworkPropertyMetadata(typeof(MelmedexHexagonClusterMenuSelectionButtonItem)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // If no element of type MelmedexSelectionButton is found under that name, the earlier
            // button and its subscription are kept unchanged.
            MelmedexSelectionButton selectionButton = this.Template.FindName("PART_SelectionButton", this) as MelmedexSelectionButton;
            if (selectionButton != null)
            {
                // Unhooking the old button first stops a previous template's button from still
                // forwarding events. When the same button is found again, it also keeps the
                // handler from being attached twice.
                if (PartSelectionButton != null)
                {
                    PartSelectionButton.ControlGuideGeometryChanged -= OnSelectionButtonControlGuideGeometryChanged;
                }
                PartSelectionButton = selectionButton;
                PartSelectionButton.ControlGuideGeometryChanged += OnSelectionButtonControlGuideGeometryChanged;
            }
        }

        private void OnSelectionButtonControlGuideGeometryChanged(object sender, System.EventArgs e)
        {
            // Passes the inner button's EventArgs on unchanged but substitutes this item as
            // sender, so listeners see the menu item rather than the inner button.
            this.ControlGuideGeometryChanged?.Invoke(this, e);
        }

        public System.Windows.Media.Geometry GetControlGuideGeometry()
        {
            // Returns null until a template containing the part has been applied.
            return PartSelectionButton?.GetControlGuideGeometry();
        }
    }
}
