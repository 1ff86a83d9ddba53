namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a reply comment of a thread; views pick its template by this type.
    /// </summary>
    public interface IOptionCommentViewModel : IOptionBaseViewModel
    {
    }
}
