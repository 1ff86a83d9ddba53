using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Optional converter for the menu drop alignment system option.
    /// </summary>
    public partial class OptionPlacementModeConverter : IValueConverter
    {
        /// <summary>
        /// The alignment source is a settable delegate so the system setting can be replaced, for
        /// example with a fixed value.
        /// </summary>
        public Func<bool> GetMenuDropAlignment { get; set; } = () => SystemParameters.MenuDropAlignment;

        /// <summary>
        /// Gives the control's placement of the option's placement (the same numbers). While menus drop
        /// right-aligned (<see cref="GetMenuDropAlignment"/> true) the system mirrors popup sides, so the left and right
        /// sides are swapped to keep the side the option names.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var mode = (OptionPlacementMode)value;

            if (GetMenuDropAlignment())
            {
                switch (mode)
                {
                    case OptionPlacementMode.Left: mode = OptionPlacementMode.Right; break;
                    case OptionPlacementMode.Right: mode = OptionPlacementMode.Left; break;
                    case OptionPlacementMode.BottomLeft: mode = OptionPlacementMode.BottomRight; break;
                    case OptionPlacementMode.BottomRight: mode = OptionPlacementMode.BottomLeft; break;
                    case OptionPlacementMode.TopLeft: mode = OptionPlacementMode.TopRight; break;
                    case OptionPlacementMode.TopRight: mode = OptionPlacementMode.TopLeft; break;
                    case OptionPlacementMode.LeftCentered: mode = OptionPlacementMode.RightCentered; break;
                    case OptionPlacementMode.RightCentered: mode = OptionPlacementMode.LeftCentered; break;
                    case OptionPlacementMode.ForceLeft: mode = OptionPlacementMode.ForceRight; break;
                    case OptionPlacementMode.ForceRight: mode = OptionPlacementMode.ForceLeft; break;
                }
            }

            return (MelmedexPlacementMode)mode;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-placement value throws on the cast.
            var mode = (OptionPlacementMode)value;

            // Numbers outside the defined members are rejected instead of passed on.
            if (Enum.IsDefined(typeof(OptionPlacementMode), mode))
            {
                return mode;
            }

            throw new NotSupportedException();
        }
    }
}
