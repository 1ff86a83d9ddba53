using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.TabularInput
{
    /// <summary>
    /// Description for MelmedexTabularInputTextBoxColumn.
    /// </summary>
    public partial class MelmedexTabularInputTextBoxColumn : MelmedexTabularInputColumnBase
    {
        #region Fields and Constructors

        /// <summary>
        /// Identifies the <see cref="TextAlignment" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty TextAlignmentProperty =
            DependencyProperty.Register(nameof(TextAlignment), typeof(TextAlignment), typeof(MelmedexTabularInputTextBoxColumn),
                new FrameworkPropertyMetadata(TextAlignment.Left));

        /// <summary>
        /// Identifies the <see cref="TextBoxTreatment" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty TextBoxTreatmentProperty =
            DependencyProperty.Register(nameof(TextBoxTreatment), typeof(MelmedexTextBoxTreatment), typeof(MelmedexTabularInputTextBoxColumn),
                new PropertyMetadata(MelmedexTextBoxTreatment.BackgroundAndBorder));

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexTabularInputTextBoxColumn"/> class.
        /// </summary>
        public MelmedexTabularInputTextBoxColumn()
        {
            // TextAlignment defaults to Left and TextBoxTreatment to BackgroundAndBorder. Neither
            // is read by the methods in this file.
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the horizontal alignment of the underlying text.
        /// </summary>
        public TextAlignment TextAlignment
        {
            get => (TextAlignment)GetValue(TextAlignmentProperty);
            set => SetValue(TextAlignmentProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="MelmedexTextBoxTreatment" /> of the underlying textboxes.
        /// </summary>
        public MelmedexTextBoxTreatment TextBoxTreatment
        {
            get => (MelmedexTextBoxTreatment)GetValue(TextBoxTreatmentProperty);
            set => SetValue(TextBoxTreatmentProperty, value);
        }

        #endregion

        #region Methods

        /// <inheritdoc/>
        public override string GetCellContentAsString(object dataItem)
        {
            // The "as" cast returns null for values that are not strings, such as numbers, instead
            // of formatting them.
            return GetCellDataItem(dataItem) as string;
        }

        /// <inheritdoc/>
        protected override void UpdateCell(DataGridCell cell, object dataItem)
        {
            // Update the style in the cell resources.
            Style style = new Style(typeof(MelmedexTextBox));
            // The implicit style binds the text box Text two-way to PropertyName on the given data
            // item.
            style.Setters.Add(new Setter(TextBox.TextProperty, BuildBinding(PropertyName, dataItem, BindingMode.TwoWay)));
            // Each call replaces the style, so the binding follows the current data item and
            // property name.
            cell.Resources.Remove(typeof(MelmedexTextBox));
            if (!cell.Resources.Contains(typeof(MelmedexTextBox)))
            {
                cell.Resources.Add(typeof(MelmedexTextBox), style);
            }
        }

        #endregion
    }
}
