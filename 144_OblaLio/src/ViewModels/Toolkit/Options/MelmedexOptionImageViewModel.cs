/*
 * Shows a System.Drawing image in a toolkit option: the image is converted and stored in the
 * shared resource dictionary under a key unique to this instance, and ImageKey points there.
 * Dispose removes that entry, and the finalizer queues Dispose on the UI dispatcher when the
 * object was never disposed.
 */
using System.Runtime.InteropServices;
using System.Windows;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using OblaLio.UserInterface;
using System.Windows.Media;
using DrawingImage = System.Drawing.Image;

namespace OblaLio.ViewModels.Toolkit.Options
{
    internal class MelmedexOptionImageViewModel : OptionImageViewModel, IImageOption
    {
        private readonly System.Guid _guid = System.Guid.NewGuid();

        private readonly string _generatedKey;
        private string _hint;
        private DrawingImage _image;

        public string CommandName{ get { return null; } }

        public MelmedexOptionImageViewModel()
        {
            // The GUID gives each instance its own key, so two image options never overwrite each
            // other's resource.
            _generatedKey = $"GeneratedImageResourceForMelmedexOptionImageViewModel:{_guid}";
        }

        ~MelmedexOptionImageViewModel()
        {
            // A finalizer does not run on the UI thread, so the removal is queued to the
            // application's dispatcher; with no current application nothing is removed.
            System.Windows.Application.Current?.Dispatcher?.BeginInvoke(new System.Action(Dispose));
        }

        #region From older OptionImageViewModel which had the Value property directly

        public string Hint
        {
            get { return _hint; }
            set
            {
                if (_hint != value)
                {
                    _hint = value;
                    if (!string.IsNullOrEmpty(_hint))
                        ToolTip = new MelmedexOptionToolTipViewModel { Text = _hint };
                    else
                        ToolTip = null;
                }
            }
        }

        public DrawingImage Value
        {
            get { return _image; }
            set
            {
                if (_image != value)
                {
                    _image = value;
                    // An image that is not a Bitmap gives a null argument here; when the converted
                    // source is null, ImageKey is cleared and no image is shown.
                    var source = CommandViewModel.Convert(value as System.Drawing.Bitmap);
                    ResourceManagerViewModel.Instance.Resources[_generatedKey] = source;
                    ImageKey = source != null ? _generatedKey : null;
                    if (ValueChanged != null)
                        ValueChanged(this, new System.EventArgs());
                }
            }
        }

        /// <summary>
        /// The toolkit's ImageKey is an object; through the interface it is read as a string.
        /// </summary>
        string IImageOption.ImageKey
        {
            get => System.Convert.ToString(ImageKey);
            set => ImageKey = value;
        }
        #endregion
        
        public event System.EventHandler ValueChanged;
        public void Dispose()
        {
            if (ResourceManagerViewModel.Instance.Resources.Contains(_generatedKey))
                ResourceManagerViewModel.Instance.Resources.Remove(_generatedKey);
            // SuppressFinalize stops the finalizer from queuing a second Dispose after an explicit
            // one.
            System.GC.SuppressFinalize(this);
        }
    }
}
