namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The look of a text box.
    /// </summary>
    public enum MelmedexTextBoxTreatment
    {
        BackgroundAndBorder,
        Flat,
        FlatLeftLine,
        Line,
        LineBold,
        LineBothBold,
        LineBottomBold,
        LineInner,
        LineLeft,
        LineLeftBold,
        LineLeftInner,
        LineLeftTopBold,
        LineTopBold,
        LineTriBold
    }
}
