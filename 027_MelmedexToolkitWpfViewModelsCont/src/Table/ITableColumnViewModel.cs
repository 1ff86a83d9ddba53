namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Table
{
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A column of a table: shown as its header, hidden while it is not visible.
    /// </summary>
    public interface ITableColumnViewModel : IOptionBaseViewModel
    {
    }
}
