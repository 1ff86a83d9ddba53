using System;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.Controls.Behaviors
{
    /// <summary>
    /// Class FileChooserBehavior.
    /// </summary>
    public static class FileChooserBehavior
    {
        #region Fields

#pragma warning disable S4487
        /// <summary>
        /// The choose file command
        /// </summary>
        public static readonly RoutedCommand ChooseFileCommand = new RoutedCommand();
#pragma warning restore S4487

        /// <summary>
        /// The file chosen command property
        /// </summary>
        public static readonly DependencyProperty FileChosenCommandProperty =
            DependencyProperty.RegisterAttached("FileChosenCommand", typeof(ICommand), typeof(FileChooserBehavior), new PropertyMetadata(null, FileChosenCommandPropertyChanged));

        /// <summary>
        /// The file chooser type property
        /// </summary>
        public static readonly DependencyProperty FileChooserTypeProperty =
            DependencyProperty.RegisterAttached("FileChooserType", typeof(FileChooserType), typeof(FileChooserBehavior), new PropertyMetadata(FileChooserType.Open));

        /// <summary>
        /// The file extension property
        /// </summary>
        public static readonly DependencyProperty FileExtensionProperty =
            DependencyProperty.RegisterAttached("FileExtension", typeof(string), typeof(FileChooserBehavior), new PropertyMetadata(null));

        /// <summary>
        /// The file filter property
        /// </summary>
        public static readonly DependencyProperty FileFilterProperty =
            DependencyProperty.RegisterAttached("FileFilter", typeof(string), typeof(FileChooserBehavior), new PropertyMetadata(null));

        /// <summary>
        /// The add file extension property
        /// </summary>
        public static readonly DependencyProperty AddFileExtensionProperty =
            DependencyProperty.RegisterAttached("AddFileExtension", typeof(bool), typeof(FileChooserBehavior), new PropertyMetadata(false));

        /// <summary>
        /// The initial directory property
        /// </summary>
        public static readonly DependencyProperty InitialDirectoryProperty =
            DependencyProperty.RegisterAttached("InitialDirectory", typeof(string), typeof(FileChooserBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Key under which the behaviour is stored in the element's own Resources. This gives at
        /// most one behaviour per element, tied to the element's lifetime.
        /// </summary>
        private const string FileChooserBehaviorResourceKey = "FileChooserBehaviorResourceKey";

        #endregion Fields

        #region Methods

        /// <summary>
        /// Any earlier behaviour is disposed before a new one is attached, so its command binding
        /// is removed first. Setting the command to null only detaches.
        /// </summary>
        private static void FileChosenCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            if (d is FrameworkElement frameworkElement)
            {
                if (frameworkElement.Resources.Contains(FileChooserBehaviorResourceKey))
                {
                    (frameworkElement.Resources[FileChooserBehaviorResourceKey] as Behavior).Dispose();
                    frameworkElement.Resources.Remove(FileChooserBehaviorResourceKey);
                }

                // The value is re-read from the element instead of using e.NewValue. Either way, a
                // new behaviour is attached only for a non-null command.
                if (GetFileChosenCommand(frameworkElement) != null)
                {
                    var behavior = new Behavior(frameworkElement);
                    frameworkElement.Resources[FileChooserBehaviorResourceKey] = behavior;
                }
            }
        }

        /// <summary>
        /// Gets the initial directory.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>System.String.</returns>
        public static string GetInitialDirectory(DependencyObject obj)
        {
            return (string)obj.GetValue(InitialDirectoryProperty);
        }

        /// <summary>
        /// Sets the initial directory.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetInitialDirectory(DependencyObject obj, string value)
        {
            obj.SetValue(InitialDirectoryProperty, value);
        }

        /// <summary>
        /// Gets the file extension.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>System.String.</returns>
        public static string GetFileExtension(DependencyObject obj)
        {
            return (string)obj.GetValue(FileExtensionProperty);
        }

        /// <summary>
        /// Sets the file extension.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetFileExtension(DependencyObject obj, string value)
        {
            obj.SetValue(FileExtensionProperty, value);
        }

        /// <summary>
        /// Gets the file filter.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>System.String.</returns>
        public static string GetFileFilter(DependencyObject obj)
        {
            return (string)obj.GetValue(FileFilterProperty);
        }

        /// <summary>
        /// Sets the file filter.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetFileFilter(DependencyObject obj, string value)
        {
            obj.SetValue(FileFilterProperty, value);
        }

        /// <summary>
        /// Gets the add file extension.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>System.Boolean.</returns>
        public static bool GetAddFileExtension(DependencyObject obj)
        {
            return (bool)obj.GetValue(AddFileExtensionProperty);
        }

        /// <summary>
        /// Sets the add file extension.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetAddFileExtension(DependencyObject obj, bool value)
        {
            obj.SetValue(AddFileExtensionProperty, value);
        }

        /// <summary>
        /// Gets the file chosen command.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>ICommand.</returns>
        public static ICommand GetFileChosenCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(FileChosenCommandProperty);
        }

        /// <summary>
        /// Sets the file chosen command.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetFileChosenCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(FileChosenCommandProperty, value);
        }

        /// <summary>
        /// Gets the type of the file chooser.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>FileChooserType.</returns>
        public static FileChooserType GetFileChooserType(DependencyObject obj)
        {
            return (FileChooserType)obj.GetValue(FileChooserTypeProperty);
        }

        /// <summary>
        /// Sets the type of the file chooser.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetFileChooserType(DependencyObject obj, FileChooserType value)
        {
            obj.SetValue(FileChooserTypeProperty, value);
        }

        #endregion Methods

        #region RegionInnerClasses

        private sealed class Behavior : IDisposable
        {
            #region Constructor

            /// <summary>
            /// Adds a command binding to this element. ChooseFileCommand raised on the element, or
            /// routed up from a descendant, is handled by ChooseFileCommandExecuted.
            /// </summary>
            public Behavior(UIElement element)
            {
                _element = element;
                _binding = new CommandBinding(ChooseFileCommand, ChooseFileCommandExecuted);
                _element.CommandBindings.Add(_binding);
            }

            #endregion Constructor

            #region Fields

            private readonly UIElement _element;

            private readonly CommandBinding _binding;

            #endregion Fields

            #region Methods

            public void Dispose()
            {
                // Removes only this behaviour's binding and leaves other command bindings on the
                // element in place.
                _element.CommandBindings.Remove(_binding);
            }

            /// <summary>
            /// Builds a dialog from the element's current attached values each time, so changes
            /// made between invocations take effect.
            /// </summary>
            private void ChooseFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
            {
                ICommand fileChosenCommand = GetFileChosenCommand(_element);

                FileDialog fileDialog;
                if (GetFileChooserType(_element) == FileChooserType.Open)
                {
                    fileDialog = new OpenFileDialog();
                }
                else if (GetFileChooserType(_element) == FileChooserType.Save)
                {
                    fileDialog = new SaveFileDialog();
                }
                else
                {
                    // Any FileChooserType other than Open or Save throws.
                    throw new NotImplementedException();
                }

                // The settings are copied in just before showing the dialog. Extension, filter and
                // initial directory are passed through unchanged.
                fileDialog.AddExtension = GetAddFileExtension(_element);
                fileDialog.Filter = GetFileFilter(_element);
                fileDialog.DefaultExt = GetFileExtension(_element);
                fileDialog.InitialDirectory = GetInitialDirectory(_element);

                // The dialog's return value is ignored. Whether a file was chosen is judged only
                // by a non-empty FileName.
                fileDialog.ShowDialog();

                if (!string.IsNullOrEmpty(fileDialog.FileName))
                {
                    // The chosen full path is passed to the command as its parameter. CanExecute
                    // is not consulted.
                    fileChosenCommand.Execute(fileDialog.FileName);
                }
            }
            #endregion Methods
        }
        #endregion RegionInnerClasses
    }
}
