namespace Melmedex.Toolkit.Wpf.Controls.Animations
{
    /// <summary>
    /// The animation a control's background plays. Member for member with
    /// <c>OptionBackgroundAnimation</c> (its converter casts by number).
    /// </summary>
    public enum BackgroundAnimation
    {
        None,

        InfoPulse,

        WarningPulse,

        ErrorPulse
    }
}
