namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// When a dropdown slider writes its value.
    /// Has the same members and order as OptionDropdownSliderUpdateMode, which the views cast to this type.
    /// </summary>
    public enum MelmedexDropdownSliderUpdateMode
    {
        Continuous,
        Released
    }
}
