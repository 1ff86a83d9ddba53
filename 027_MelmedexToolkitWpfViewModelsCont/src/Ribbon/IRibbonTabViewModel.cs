namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Ribbon
{
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A tab of a toolkit ribbon; the ribbon picks its content template by this type.
    /// </summary>
    public interface IRibbonTabViewModel : IOptionBaseViewModel
    {
    }
}
