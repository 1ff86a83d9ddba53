namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Progress
{
    /// <summary>
    /// The track colour of an option's progress border. OptionProgressTrackColorConverter casts it by number to
    /// the control's <c>MelmedexProgressTrackColor</c>, so the members stand in the same order there; the three
    /// colours are the ones the styles keep a gradient for (MelmedexProgressBorderTrackColorColor1..3).
    /// </summary>
    public enum OptionProgressTrackColor
    {
        Color1,

        Color2,

        Color3
    }
}
