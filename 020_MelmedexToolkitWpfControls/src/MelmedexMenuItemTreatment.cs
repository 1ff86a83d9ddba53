namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The look of a menu item.
    /// Has the same members and order as OptionMenuItemTreatment, which the views cast to this type.
    /// </summary>
    public enum MelmedexMenuItemTreatment
    {
        Default,
        WelcomeScreenDefault
    }
}
