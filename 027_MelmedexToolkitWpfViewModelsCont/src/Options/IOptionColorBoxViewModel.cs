using System.Drawing;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a box that picks a color.
    /// </summary>
    public interface IOptionColorBoxViewModel : IOptionBaseViewModel
    {
        Color Value { get; set; }
    }
}
