namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.RichText;

    /// <summary>
    /// A rich text view-model.
    /// </summary>
    public interface IBaseRichTextViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets property indicating whether rich text content is trimmed.
        /// </summary>
        bool IsTrimmed { get; set; }

        /// <summary>
        /// Gets or sets string indicating that content is trimmed.
        /// </summary>
        string TrimEllipsisString { get; set; }

        /// <summary>
        /// Gets or sets maximum number of lines to be displayed.
        /// </summary>
        int TrimmedNoLines { get; set; }

        /// <summary>
        /// Gets or sets document to be displayed.
        /// </summary>
        IRichTextDocumentViewModel Document { get; set; }
    }
}
