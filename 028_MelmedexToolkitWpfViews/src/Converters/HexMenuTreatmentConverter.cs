/*
 * Maps the hex menu treatment between the view model enum and the control enum by member, Button
 * to Button and Menu to Menu, in both directions. The switch pairs members explicitly, so the
 * mapping does not depend on the two enums sharing numeric values.
 */
#region Using Directives

using System;
using System.Globalization;
using System.Windows.Data;

using AvControls = Melmedex.Toolkit.Wpf.Controls.HexMenu;
using AvModels = Melmedex.Toolkit.Wpf.ViewModels.Contracts.HexMenu;

#endregion

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Implements the hex menu treatment converter.
    /// </summary>
    public class HexMenuTreatmentConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is AvModels.HexMenuTreatment treatment)
            {
                // Any other numeric value of the enum falls to Menu, so Menu is the default for an
                // unknown treatment.
                return treatment switch
                {
                    AvModels.HexMenuTreatment.Button => AvControls.MelmedexHexagonClusterMenuTreatment.Button,
                    AvModels.HexMenuTreatment.Menu => AvControls.MelmedexHexagonClusterMenuTreatment.Menu,
                    _ => AvControls.MelmedexHexagonClusterMenuTreatment.Menu,
                };
            }

            // A null or differently typed value also yields Menu rather than null, so the control
            // always receives a defined treatment.
            return AvControls.MelmedexHexagonClusterMenuTreatment.Menu;
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is AvControls.MelmedexHexagonClusterMenuTreatment treatment)
            {
                return treatment switch
                {
                    AvControls.MelmedexHexagonClusterMenuTreatment.Button => AvModels.HexMenuTreatment.Button,
                    AvControls.MelmedexHexagonClusterMenuTreatment.Menu => AvModels.HexMenuTreatment.Menu,
                    _ => AvModels.HexMenuTreatment.Menu,
                };
            }

            // The same fallback applies on the way back: anything that is not a control treatment
            // becomes the view model's Menu.
            return AvModels.HexMenuTreatment.Menu;
        }
    }
}
