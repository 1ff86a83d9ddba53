namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The look of a tab control: a plain control, or its tabs shown as a group of navigation buttons.
    /// </summary>
    public enum MelmedexTabControlTreatment
    {
        Control,
        TabNavigationButtonGroup
    }
}
