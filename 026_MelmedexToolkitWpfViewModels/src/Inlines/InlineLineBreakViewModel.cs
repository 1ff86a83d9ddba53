using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines;

namespace Melmedex.Toolkit.Wpf.ViewModels.Inlines
{
    /// <summary>
    /// Class representing a line break inline type.
    /// </summary>
    public class InlineLineBreakViewModel : InlineBaseViewModel, IInlineLineBreakViewModel {}
}
