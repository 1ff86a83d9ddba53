using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace RalvoLio.Controls.Options
{
    /// <summary>Represents the base control for tool options controls with indentation and orientation capabilities. This control may also be used on its own to create an empty container with certain formatting applied.
    /// </summary>
    public partial class ToolOptionsContainerControl : UserControl
    {
        #region Constructors

        /// <summary> Creates a new ToolOptionsContainerControl.
        /// </summary>
        public ToolOptionsContainerControl()
        {
            InitializeComponent();

            // Binds IsIndented to an "Indented" property on whatever DataContext the container
            // receives, so a view model without that property leaves the default of false.
            Binding binding = new Binding("Indented");
            // A local IsIndented value set later replaces this binding rather than updating the
            // source.
            SetBinding(IsIndentedProperty, binding);
        }

        #endregion Constructors

        #region Dependency properties

        /// <summary> Gets or sets the <see cref="Orientation"/> of the content inside the container.
        /// </summary>
        public Orientation Orientation
        {
            // Defaults to vertical layout of the content.
            get => (Orientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        /// <summary> Dependency property for <see cref="Orientation"/>.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(nameof(Orientation), typeof(Orientation), typeof(ToolOptionsContainerControl), new PropertyMetadata(Orientation.Vertical));

        /// <summary> Gets or sets a boolean indicating whether to <see cref="IsIndented"/> the content.
        /// </summary>
        public bool IsIndented
        {
            get => (bool)GetValue(IsIndentedProperty);
            set => SetValue(IsIndentedProperty, value);
        }

        /// <summary> Dependency property for <see cref="IsIndented"/>.
        /// </summary>
        public static readonly DependencyProperty IsIndentedProperty = DependencyProperty.Register(nameof(IsIndented), typeof(bool), typeof(ToolOptionsContainerControl), new PropertyMetadata(false));

        /// <summary> Gets or sets a boolean indicating whether the contents should be forced into a single row.
        /// </summary>
        public bool IsRow
        {
            // Defaults to false; the XAML decides how a single row is laid out.
            get => (bool)GetValue(IsRowProperty);
            set => SetValue(IsRowProperty, value);
        }

        /// <summary> Dependency property for <see cref="IsRow"/>.
        /// </summary>
        public static readonly DependencyProperty IsRowProperty = DependencyProperty.Register(nameof(IsRow), typeof(bool), typeof(ToolOptionsContainerControl), new PropertyMetadata(false));

        #endregion Dependency properties
    }
}
