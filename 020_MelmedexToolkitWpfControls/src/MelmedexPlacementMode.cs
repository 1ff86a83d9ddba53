namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Where a popup is placed; the numbers of <see cref="System.Windows.Controls.Primitives.PlacementMode"/> where they name the same place.
    /// Has the same members and numbers as OptionPlacementMode.
    /// </summary>
    public enum MelmedexPlacementMode
    {
        Bottom = 2,
        Center = 3,
        Right = 4,
        MousePoint = 8,
        Left = 9,
        Top = 10,
        BottomRight = 12,
        BottomLeft = 13,
        TopRight = 14,
        TopLeft = 15,
        BottomCentered = 16,
        RightCentered = 17,
        LeftCentered = 18,
        TopCentered = 19,
        ForceLeft = 20,
        ForceRight = 21
    }
}
