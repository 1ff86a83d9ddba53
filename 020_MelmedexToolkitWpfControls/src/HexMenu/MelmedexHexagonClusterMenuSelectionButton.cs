/*
 * Gives the hexagon cluster menu its own selection-button type, whose only addition is a default
 * style key of its own type, so themes can style it apart from MelmedexSelectionButton.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.HexMenu
{
    public class MelmedexHexagonClusterMenuSelectionButton : MelmedexSelectionButton
    {
        static MelmedexHexagonClusterMenuSelectionButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexHexagonClusterMenuSelectionButton),
                new FrameworkPropertyMetadata(typeof(MelmedexHexagonClusterMenuSelectionButton)));
        }
    }
}
