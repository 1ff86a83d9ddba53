namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;
    using System.Windows.Input;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A file chooser view-model interface.
    /// </summary>
    public interface IBaseFileChooserViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets command.
        /// </summary>
        ICommand Command { get; set; }

        /// <summary>
        /// Gets or sets file button treatment type.
        /// </summary>
        OptionFileButtonType Type { get; set; }

        /// <summary>
        /// Gets or sets flag indicating whether to add file extension if one is typed in text box.
        /// </summary>
        bool AddFileExtension { get; set; }

        /// <summary>
        /// Gets or sets file filter.
        /// </summary>
        string FileFilter { get; set; }

        /// <summary>
        /// Gets or sets file extension.
        /// </summary>
        string FileExtension { get; set; }

        /// <summary>
        /// Gets or sets initial directory path.
        /// </summary>
        string InitialDirectory { get; set; }
    }
}
