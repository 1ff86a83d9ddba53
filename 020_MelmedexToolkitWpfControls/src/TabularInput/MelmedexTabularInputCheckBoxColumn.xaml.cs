using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls.TabularInput
{
    /// <summary>
    /// Interaction logic for <see cref="MelmedexTabularInputCheckBoxColumn" />.
    /// </summary>
    public partial class MelmedexTabularInputCheckBoxColumn : MelmedexTabularInputColumnBase
    {
        /// <summary>
        /// Identifies the <see cref="HorizontalAlignment" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalAlignmentProperty =
            DependencyProperty.Register(
                "HorizontalAlignment",
                typeof(HorizontalAlignment),
                typeof(MelmedexTabularInputCheckBoxColumn),
                new FrameworkPropertyMetadata(HorizontalAlignment.Left));

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexTabularInputCheckBoxColumn" /> class.
        /// </summary>
        public MelmedexTabularInputCheckBoxColumn()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets a value indicating the horizontal alignment of the
        /// check box within the cell.
        /// </summary>
        public HorizontalAlignment HorizontalAlignment
        {
            // Defaults to Left when never set.
            get => (HorizontalAlignment)GetValue(HorizontalAlignmentProperty);
            set => SetValue(HorizontalAlignmentProperty, value);
        }

        /// <inheritdoc />
        public override string GetCellContentAsString(object dataItem)
        {
            // Null is returned when the cell value is not a bool, including a null or nullable
            // value without a value.
            string result = null;
            object valueObject = GetCellDataItem(dataItem);
            if (valueObject is bool b)
            {
                // A ticked box is copied as "1" and an unticked one as "0".
                result = b ? "1" : "0";
            }
            return result;
        }

        /// <inheritdoc />
        protected override void UpdateCell(DataGridCell cell, object dataItem)
        {
            // Runs for each cell update; the style is replaced each time so the binding follows
            // the current data item and property name.
            cell.Resources.Remove(typeof(MelmedexCheckBox));
            if (!cell.Resources.Contains(typeof(MelmedexCheckBox)))
            {
                // An implicit style keyed by the control type applies to every MelmedexCheckBox
                // inside this cell's visual tree.
                var checkBoxStyle = new Style(typeof(MelmedexCheckBox));
                checkBoxStyle.Setters.Add(
                    new Setter(
                        MelmedexCheckBox.IsCheckedProperty,
                        BuildBinding(
                            PropertyName,
                            dataItem,
                            BindingMode.TwoWay)));
                cell.Resources.Add(typeof(MelmedexCheckBox), checkBoxStyle);
            }
        }
    }
}
