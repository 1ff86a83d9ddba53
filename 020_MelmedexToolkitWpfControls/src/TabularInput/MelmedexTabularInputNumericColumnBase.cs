/*
 * Declares the settings shared by numeric tabular columns as dependency properties: value bounds
 * that default to the full double range, a format provider, a format string, text alignment and
 * text-box treatment. Setting FormatString replaces Format with a DoubleFormatter built from the
 * new string.
 */
using System;
using System.Windows;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.TabularInput
{
    public class MelmedexTabularInputNumericColumnBase : MelmedexTabularInputColumnBase
    {
        /// <summary>
        /// The defaults are the double extremes, so a column is unbounded until Maximum or Minimum
        /// is set.
        /// </summary>
        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register(nameof(Maximum), typeof(double), typeof(MelmedexTabularInputNumericColumnBase), new PropertyMetadata(double.MaxValue));

        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register(nameof(Minimum), typeof(double), typeof(MelmedexTabularInputNumericColumnBase), new PropertyMetadata(double.MinValue));

        /// <summary>
        /// Format can be set directly. Any later FormatString change overwrites it, and setting
        /// Format after FormatString replaces the formatter again.
        /// </summary>
        public static readonly DependencyProperty FormatProperty =
            DependencyProperty.Register(nameof(Format), typeof(IFormatProvider), typeof(MelmedexTabularInputNumericColumnBase), new PropertyMetadata(null));

        public static readonly DependencyProperty FormatStringProperty =
            DependencyProperty.Register(nameof(FormatString), typeof(string), typeof(MelmedexTabularInputNumericColumnBase),
                new PropertyMetadata(null, OnFormatStringPropertyChanged));

        public static readonly DependencyProperty TextAlignmentProperty =
            DependencyProperty.Register(nameof(TextAlignment), typeof(TextAlignment), typeof(MelmedexTabularInputNumericColumnBase),
                new FrameworkPropertyMetadata(TextAlignment.Left));

        public static readonly DependencyProperty TextBoxTreatmentProperty =
            DependencyProperty.Register(nameof(TextBoxTreatment), typeof(MelmedexTextBoxTreatment), typeof(MelmedexTabularInputNumericColumnBase),
                new PropertyMetadata(MelmedexTextBoxTreatment.BackgroundAndBorder));

        public double Maximum
        {
            get => (double)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        public double Minimum
        {
            get => (double)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public IFormatProvider Format
        {
            get => (IFormatProvider)GetValue(FormatProperty);
            set => SetValue(FormatProperty, value);
        }

        public string FormatString
        {
            get => (string)GetValue(FormatStringProperty);
            set => SetValue(FormatStringProperty, value);
        }

        public TextAlignment TextAlignment
        {
            get => (TextAlignment)GetValue(TextAlignmentProperty);
            set => SetValue(TextAlignmentProperty, value);
        }

        public MelmedexTextBoxTreatment TextBoxTreatment
        {
            get => (MelmedexTextBoxTreatment)GetValue(TextBoxTreatmentProperty);
            set => SetValue(TextBoxTreatmentProperty, value);
        }

        /// <summary>
        /// Runs on every FormatString change, including a change to null, and builds a new
        /// DoubleFormatter from the new string each time.
        /// </summary>
        private static void OnFormatStringPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            if (d is MelmedexTabularInputNumericColumnBase column)
            {
                column.Format = new DoubleFormatter((string)a.NewValue);
            }
        }
    }
}
