namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Ribbon
{
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A group of options on a tab of a toolkit ribbon; views pick its template by this type.
    /// </summary>
    public interface IRibbonTabGroupViewModel : IOptionBaseViewModel
    {
    }
}
