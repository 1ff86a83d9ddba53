namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Progress
{
    /// <summary>
    /// The border colour of an option's progress border. OptionProgressBorderColorConverter casts it by number
    /// to the control's <c>MelmedexProgressBorderColor</c>; no file names a member of either.
    /// </summary>
    public enum OptionProgressBorderColor
    {
    }
}
