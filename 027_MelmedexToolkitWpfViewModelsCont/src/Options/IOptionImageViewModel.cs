namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of an image option; views pick its template by this type.
    /// </summary>
    public interface IOptionImageViewModel : IOptionBaseViewModel
    {
        OptionStretch ImageStretch { get; set; }

        OptionImageSize ImageSize { get; set; }
    }
}
