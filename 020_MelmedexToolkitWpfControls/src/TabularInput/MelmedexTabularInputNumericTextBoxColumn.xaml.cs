using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.TabularInput
{
    /// <summary>
    /// Description for MelmedexTabularInputNumericTextBoxColumn.
    /// </summary>
    public partial class MelmedexTabularInputNumericTextBoxColumn : MelmedexTabularInputNumericColumnBase
    {
        #region Fields and Constructor

        /// <summary>
        /// Identifies the <see cref="Converter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ConverterProperty =
            DependencyProperty.Register(nameof(Converter), typeof(IValueConverter), typeof(MelmedexTabularInputNumericTextBoxColumn),
                new FrameworkPropertyMetadata(Converters.DisplayUnitConverter.Instance));


        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexTabularInputNumericTextBoxColumn"/> class.
        /// </summary>
        public MelmedexTabularInputNumericTextBoxColumn()
        {
            // Converter defaults to the shared display unit converter. Setting it to null switches
            // string output to the Format path.
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value that determines the value converter if one is not set in the binding.
        /// </summary>
        public IValueConverter Converter
        {
            get { return (IValueConverter)GetValue(ConverterProperty); }
            set { SetValue(ConverterProperty, value); }
        }

        #endregion

        #region Methods

        /// <inheritdoc/>
        public override string GetCellContentAsString(object dataItem)
        {
            // Get the value of the item and then convert to string.
            string value = null;

            object cellDataItem = GetCellDataItem(dataItem);
            // Only double values produce text. Any other value, including null, returns null.
            if (cellDataItem is double doubleValue)
            {
                // Converter wins over Format. When both are null, the result is null.
                if (Converter is not null)
                {
                    value = Converter.Convert(doubleValue, null, Format, null) as string;
                }
                else if (Format is not null)
                {
                    value = string.Format(Format, "{0}", doubleValue);
                }
            }

            return value;
        }

        /// <inheritdoc/>
        protected override void UpdateCell(DataGridCell cell, object dataItem)
        {
            // Update the style in the cell resources.
            Style style = new Style(typeof(MelmedexNumericTextBox));
            // Registered as an implicit style for MelmedexNumericTextBox in the cell resources, so
            // the editor in the cell template binds two-way to PropertyName.
            style.Setters.Add(new Setter(MelmedexNumericTextBox.ValueProperty, BuildBinding(PropertyName, dataItem, BindingMode.TwoWay)));
            // Each call replaces the style, so the binding follows the current data item and
            // property name.
            cell.Resources.Remove(typeof(MelmedexNumericTextBox));
            if (!cell.Resources.Contains(typeof(MelmedexNumericTextBox)))
            {
                cell.Resources.Add(typeof(MelmedexNumericTextBox), style);
            }
        }

        #endregion
    }
}
