namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The look of a button.
    /// Has the same members and order as OptionButtonTreatment, which the views cast to this type.
    /// </summary>
    public enum MelmedexButtonTreatment
    {
        Default,
        Outline,
        OutlineAndBackground,
        Background,
        Emphasis,
        StrongBorder,
        GradientBackground,
        GradientWithSolidBottomBarBackground,
        MedLevelWarning,
        HighLevelWarning,
        EmphasizedMedLevelWarning,
        EmphasizedHighLevelWarning,
        TitleBar,
        DefaultAction,
        WelcomeScreenDefault,
        WelcomeScreenOutline,
        WelcomeScreenOutlineAndBackground,
        WelcomeScreenBackground,
        WelcomeScreenEmphasis,
        Note,
        Tile,
        Close,
        UserFlyout
    }
}
