namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Progress
{
    /// <summary>
    /// The animation of an option's progress border. OptionProgressBorderAnimationConverter casts it by number
    /// to the control's <c>MelmedexProgressBorderAnimation</c>; no file names a member of either.
    /// </summary>
    public enum OptionProgressBorderAnimation
    {
    }
}
