/*
 * Maps the inline link treatment enum to the hyperlink control's treatment enum and back, Button
 * to Button and Text to Text, with Text as the fallback in both directions.
 */
#region Using Directives

using System;
using System.Globalization;
using System.Windows.Data;

using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines;

#endregion

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Implements the inline link treatment converter.
    /// </summary>
    public class InlineLinkTreatmentConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is InlineLinkTreatment)
            {
                switch ((InlineLinkTreatment)value)
                {
                    case InlineLinkTreatment.Button: return MelmedexHyperlinkTreatment.Button;
                    case InlineLinkTreatment.Text: return MelmedexHyperlinkTreatment.Text;
                    // Any other numeric value of the enum falls to Text.
                    default: return MelmedexHyperlinkTreatment.Text;
                }
            }

            // Non-enum input, null included, also gives Text, so the hyperlink always gets a
            // defined treatment.
            return MelmedexHyperlinkTreatment.Text;
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is MelmedexHyperlinkTreatment)
            {
                switch ((MelmedexHyperlinkTreatment)value)
                {
                    case MelmedexHyperlinkTreatment.Button: return InlineLinkTreatment.Button;
                    case MelmedexHyperlinkTreatment.Text: return InlineLinkTreatment.Text;
                    default: return InlineLinkTreatment.Text;
                }
            }

            // The same fallback applies on the way back: anything that is not a hyperlink
            // treatment becomes Text.
            return InlineLinkTreatment.Text;
        }
    }
}
