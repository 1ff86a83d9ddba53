namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines
{
    /// <summary>
    /// A line break between inlines.
    /// </summary>
    public interface IInlineLineBreakViewModel : IInlineBaseViewModel
    {
    }
}
