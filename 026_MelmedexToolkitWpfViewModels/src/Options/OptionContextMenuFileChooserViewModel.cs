/*
 * Extends the shared context-menu entry settings with what a file-chooser entry needs: a
 * file-button type plus the filter, extension and starting folder for the dialog. Text, image and
 * command properties come from OptionContextMenuBaseViewModel. This class adds only stored values,
 * each set through the inherited SetProperty.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Class representing a view model for <see cref="Contracts.Options.IOptionContextMenuFileChooserViewModel"/>.
    /// </summary>
    public class OptionContextMenuFileChooserViewModel : OptionContextMenuBaseViewModel, IOptionContextMenuFileChooserViewModel
    {
        private OptionFileButtonType _type;
        /// <summary>
        /// AddFileExtension and FileExtension are separate values, and setting one does not change
        /// the other. Both must be set when an extension is meant to be added.
        /// </summary>
        private bool _addFileExtension;
        private string _fileExtension;
        private string _fileFilter;
        /// <summary>
        /// All five file settings start at null, false or the enum's default value.
        /// </summary>
        private string _initialDirectory;

        public OptionFileButtonType Type
        {
            get
            {
                return _type;
            }
            set
            {
                SetProperty(ref _type, value);
            }
        }

        public bool AddFileExtension
        {
            get
            {
                return _addFileExtension;
            }
            set
            {
                SetProperty(ref _addFileExtension, value);
            }
        }

        public string FileFilter
        {
            get
            {
                return _fileFilter;
            }
            set
            {
                SetProperty(ref _fileFilter, value);
            }
        }

        public string FileExtension
        {
            get
            {
                return _fileExtension;
            }
            set
            {
                SetProperty(ref _fileExtension, value);
            }
        }

        public string InitialDirectory
        {
            get
            {
                return _initialDirectory;
            }
            set
            {
                SetProperty(ref _initialDirectory, value);
            }
        }
    }
}
