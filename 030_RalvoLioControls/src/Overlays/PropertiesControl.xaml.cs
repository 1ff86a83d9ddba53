/*
 * Lets a host restyle the inner parts of a property grid: the items list, the group lists, each
 * row, the value backgrounds, the values area and the group expanders. Each part is a Style-typed
 * dependency property that defaults to null, so nothing is overridden until a consumer sets or
 * binds a style. The wrappers only forward to GetValue and SetValue.
 */
using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
    /// <summary>
    /// Interaction logic for PropertiesControl.xaml
    /// </summary>
    public partial class PropertiesControl : UserControl
    {
        /// <summary>
        /// Registered with a string literal instead of nameof, so the text must equal the CLR
        /// property name exactly. Renaming one without the other breaks lookups by name, such as
        /// XAML bindings and styling that use that name.
        /// </summary>
        public static readonly DependencyProperty ItemsControlStyleProperty =
            DependencyProperty.Register("ItemsControlStyle", typeof(Style), typeof(PropertiesControl), new PropertyMetadata(null));

        public static readonly DependencyProperty GroupItemsControlStyleProperty =
            DependencyProperty.Register("GroupItemsControlStyle", typeof(Style), typeof(PropertiesControl), new PropertyMetadata(null));

        public static readonly DependencyProperty ItemRowStyleProperty =
            DependencyProperty.Register("ItemRowStyle", typeof(Style), typeof(PropertiesControl), new PropertyMetadata(null));

        public static readonly DependencyProperty ItemValueBackgroundStyleProperty =
            DependencyProperty.Register("ItemValueBackgroundStyle", typeof(Style), typeof(PropertiesControl), new PropertyMetadata(null));

        /// <summary>
        /// As with the other registrations here, a null default means no style is supplied by this
        /// control until one is assigned.
        /// </summary>
        public static readonly DependencyProperty ValuesAreaBackgroundStyleProperty = 
            DependencyProperty.Register("ValuesAreaBackgroundStyle", typeof(Style), typeof(PropertiesControl), new PropertyMetadata(null));

        public static readonly DependencyProperty GroupExpanderStyleProperty =
            DependencyProperty.Register("GroupExpanderStyle", typeof(Style), typeof(PropertiesControl), new PropertyMetadata(null));

        public Style ItemsControlStyle
        {
            // The cast yields null rather than throwing while no style has been set, so readers of
            // this property must allow for null.
            get => (Style)GetValue(ItemsControlStyleProperty);
            set => SetValue(ItemsControlStyleProperty, value);
        }

        public Style GroupItemsControlStyle
        {
            get => (Style)GetValue(GroupItemsControlStyleProperty);
            set => SetValue(GroupItemsControlStyleProperty, value);
        }

        public Style ItemRowStyle
        {
            get => (Style)GetValue(ItemRowStyleProperty);
            set => SetValue(ItemRowStyleProperty, value);
        }

        public Style ItemValueBackgroundStyle
        {
            get => (Style)GetValue(ItemValueBackgroundStyleProperty);
            set => SetValue(ItemValueBackgroundStyleProperty, value);
        }

        public Style ValuesAreaBackgroundStyle
        {
            get => (Style)GetValue(ValuesAreaBackgroundStyleProperty);
            set => SetValue(ValuesAreaBackgroundStyleProperty, value);
        }

        public Style GroupExpanderStyle
        {
            get => (Style)GetValue(GroupExpanderStyleProperty);
            set => SetValue(GroupExpanderStyleProperty, value);
        }

        public PropertiesControl()
        {
            InitializeComponent();
        }
    }
}
