using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.TabularInput
{
    /// <summary>
    /// Description for MelmedexTabularInputNumericComboBoxColumn.
    /// </summary>
    public partial class MelmedexTabularInputNumericComboBoxColumn : MelmedexTabularInputNumericColumnBase
    {
        #region Fields and Constructor

        /// <summary>
        /// Read-only so only this class sets it. The default converter applies until a suffix
        /// change or selector change runs UpdateConverter, which may replace it with null.
        /// </summary>
        private static readonly DependencyPropertyKey ConverterPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(Converter), typeof(IValueConverter), typeof(MelmedexTabularInputNumericComboBoxColumn),
                new FrameworkPropertyMetadata(Converters.DisplayUnitConverter.Instance));
        /// <summary>
        /// Identifies the <see cref="Converter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ConverterProperty = ConverterPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="ConverterSelector"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ConverterSelectorProperty =
            DependencyProperty.Register(nameof(ConverterSelector), typeof(Func<int, IValueConverter>), typeof(MelmedexTabularInputNumericComboBoxColumn));

        /// <summary>
        /// Identifies the <see cref="DefaultSuffixIndex"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DefaultSuffixIndexProperty =
            DependencyProperty.Register(nameof(DefaultSuffixIndex), typeof(int), typeof(MelmedexTabularInputNumericComboBoxColumn),
                new FrameworkPropertyMetadata(-1));

        /// <summary>
        /// Identifies the <see cref="SelectedSuffixIndex"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedSuffixIndexProperty =
            DependencyProperty.Register(nameof(SelectedSuffixIndex), typeof(int), typeof(MelmedexTabularInputNumericComboBoxColumn),
                new FrameworkPropertyMetadata(-1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Identifies the <see cref="Suffixes"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SuffixesProperty =
            DependencyProperty.Register(nameof(Suffixes), typeof(System.Collections.Generic.IEnumerable<string>), typeof(MelmedexTabularInputNumericComboBoxColumn));

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexTabularInputNumericComboBoxColumn"/> class.
        /// </summary>
        public MelmedexTabularInputNumericComboBoxColumn()
        {
            // Suffixes, SelectedSuffixIndex and ConverterSelector take effect through
            // OnPropertyChanged. A SelectedSuffixIndex of -1, the default, means no suffix is
            // chosen.
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value that determines the value currently chosen for the value converter class.
        /// </summary>
        public IValueConverter Converter
        {
            get => (IValueConverter)GetValue(ConverterProperty);
            set => SetValue(ConverterPropertyKey, value);
        }

        /// <summary>
        /// Gets or sets a delegate to retrieve an appropriate converter based on the selected suffix.
        /// </summary>
        public Func<int, IValueConverter> ConverterSelector
        {
            get => (Func<int, IValueConverter>)GetValue(ConverterSelectorProperty);
            set => SetValue(ConverterSelectorProperty, value);
        }

        /// <summary>
        /// Gets or sets a value that determines the suffix index to use at start-up.
        /// </summary>
        /// <value>The default suffix.</value>
        public int DefaultSuffixIndex
        {
            get => (int)GetValue(DefaultSuffixIndexProperty);
            set => SetValue(DefaultSuffixIndexProperty, value);
        }

        /// <summary>
        /// Gets or sets a value that determines the currently chosen suffix index.
        /// </summary>
        public int SelectedSuffixIndex
        {
            get => (int)GetValue(SelectedSuffixIndexProperty);
            set => SetValue(SelectedSuffixIndexProperty, value);
        }

        /// <summary>
        /// Gets or sets a value that determines the set of available suffixes.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> Suffixes
        {
            get { return (System.Collections.Generic.IEnumerable<string>)GetValue(SuffixesProperty); }
            set { SetValue(SuffixesProperty, value); }
        }

        #endregion

        #region Methods

        /// <inheritdoc/>
        public override string GetCellContentAsString(object dataItem)
        {
            // Stays null when the cell value is not a double or when no converter is set. There is
            // no Format-only fallback here, unlike the text box column.
            string result = null;

            object cellDataItem = GetCellDataItem(dataItem);
            if (cellDataItem is double doubleValue && Converter != null)
            {
                // Format is passed as the converter parameter, and the culture is left null.
                result = Converter.Convert(doubleValue, null, Format, null) as string;
            }

            return result;
        }

        /// <inheritdoc/>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // Both inputs feed UpdateConverter, so a change to either one picks the converter
            // again.
            if (e.Property == SelectedSuffixIndexProperty ||
                e.Property == ConverterSelectorProperty)
            {
                // The open edit is cancelled before the converter changes, so an editor's pending
                // value is discarded rather than committed through the new converter.
                DataGridOwner?.CancelEdit();
                UpdateConverter();
            }
        }

        /// <inheritdoc/>
        protected override void UpdateCell(DataGridCell cell, object dataItem)
        {
            // Update the style in the cell resources.
            Style numericTextBoxStyle = new Style(typeof(MelmedexNumericTextBox));
            // Implicit styles keyed by type in the cell resources apply to whichever numeric
            // editor the cell template contains. Both editors bind two-way to the same property.
            numericTextBoxStyle.Setters.Add(new Setter(MelmedexNumericTextBox.ValueProperty, BuildBinding(PropertyName, dataItem, BindingMode.TwoWay)));
            // An existing entry is replaced, so the binding follows the current data item and
            // property name.
            cell.Resources.Remove(typeof(MelmedexNumericTextBox));
            if (!cell.Resources.Contains(typeof(MelmedexNumericTextBox)))
            {
                cell.Resources.Add(typeof(MelmedexNumericTextBox), numericTextBoxStyle);
            }

            Style numericComboBoxStyle = new Style(typeof(MelmedexNumericComboBox));
            numericComboBoxStyle.Setters.Add(new Setter(MelmedexNumericComboBox.ValueProperty, BuildBinding(PropertyName, dataItem, BindingMode.TwoWay)));
            cell.Resources.Remove(typeof(MelmedexNumericComboBox));
            if (!cell.Resources.Contains(typeof(MelmedexNumericComboBox)))
            {
                cell.Resources.Add(typeof(MelmedexNumericComboBox), numericComboBoxStyle);
            }
        }

        /// <summary>
        /// Updates the converter if <see cref="ConverterSelector"/> is specified.
        /// </summary>
        protected void UpdateConverter()
        {
            // A negative index means no suffix, so the converter is cleared rather than asking the
            // selector. For example, index 2 yields ConverterSelector(2); index -1 yields null.
            if (ConverterSelector is not null && SelectedSuffixIndex >= 0)
            {
                Converter = ConverterSelector(SelectedSuffixIndex);
            }
            else if (ConverterSelector is null)
            {
                ClearValue(ConverterPropertyKey);
            }
            else
            {
                Converter = null;
            }
        }

        #endregion
    }
}
