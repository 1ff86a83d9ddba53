/*
 * Acts as the toolkit host for a tool's options, implementing IDynamicToolOptionsPanel by keeping
 * option groups in the inherited Options collection. While Initializing is true, that collection
 * is held in a private field and Options is null, so CreateGroup, InsertGroup and Clear work on
 * the held collection instead. Any AddGroupItems call marks the panel invalid, which
 * ToolOptionsProvider treats as the signal to rebuild the options in a WinForms panel. Clear marks
 * the panel valid again.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Media;

namespace OblaLio.ViewModels.Toolkit.Options
{
    internal class MelmedexOptionPanelViewModel : MelmedexOptionContainerViewModel, IDynamicToolOptionsPanel
    {
        public event EventHandler Loaded;

        public bool IsValid { get; private set; }

        private bool _initializing;
        private ObservableCollection<IOptionBaseViewModel> _options;

        public bool Initializing
        {
            get => _initializing;
            set
            {
                // Setting true moves the collection aside and setting false puts it back. Setting
                // the same value again does nothing.
                while (_initializing != value)
                {
                    _initializing = value;
                    if (_initializing)
                    {
                        _options = Options;
                        Options = null;
                    }
                    else
                    {
                        Options = _options;
                        _options = null;
                    }
                }
            }
        }

        public MelmedexOptionPanelViewModel()
        {
            // Starts valid; only AddGroupItems makes it invalid.
            IsValid = true;

            if (Loaded is object)
            {
                Loaded(this, new EventArgs());
            }
        }

        /// <summary>
        /// The group items are ignored, and the call only records that this panel is no longer
        /// valid.
        /// </summary>
        public void AddGroupItems(params object[] groupItems)
        {
            IsValid = false;
        }

        /// <summary>
        /// Creates an untitled group and always appends it to the end of the active collection.
        /// </summary>
        public IDynamicToolOptionsPanelGroup CreateGroup(bool hideOnCommandDisabled = false)
        {
            MelmedexOptionGroupViewModel group = new MelmedexOptionGroupViewModel(hideOnCommandDisabled);
            if (Initializing)
            {
                _options.Add(group);
            }
            else
            {
                Options.Add(group);
            }
            return group;
        }

        private void InsertGroup(MelmedexOptionGroupViewModel group, int? index)
        {
            while (true)
            {
                if (Initializing)
                {
                    // The index goes to Collection.Insert, so it must lie between 0 and the
                    // current count.
                    if (index is object)
                    {
                        _options.Insert(index.Value, group);
                        return;
                    }
                    _options.Add(group);
                    return;
                }
                if (index is object)
                {
                    Options.Insert(index.Value, group);
                    return;
                }
                Options.Add(group);
                return;
            }
        }

        public IDynamicToolOptionsPanelGroup CreateGroup(string header, Image image, string imageKey, int? index = null)
        {
            while (true)
            {
                string key = imageKey;
                // An image without a key is converted and registered under a key built from the
                // header. For example, the header Facets gives the key
                // ImageResourceForOptionGroup:'Facets', and a later group with the same header
                // replaces that resource.
                if (string.IsNullOrEmpty(key) && image is object)
                {
                    ImageSource imageSource = CommandViewModel.Convert(image as Bitmap);
                    key = string.Format("ImageResourceForOptionGroup:'{0}'", header);
                    ResourceManagerViewModel.Instance.Resources[key] = imageSource;
                }
                MelmedexOptionGroupViewModel group = new MelmedexOptionGroupViewModel(false)
                {
                    HeaderTextValue = header,
                    ImageKeyValue = key
                };
                InsertGroup(group, index);
                return group;
            }
        }

        public void Clear()
        {
            if (Initializing)
            {
                _options.Clear();
            }
            else
            {
                Options.Clear();
            }
            // Clearing resets validity, so a tool that forced the WinForms fallback does not
            // affect the next tool.
            IsValid = true;
        }

        // added to implement Dynamic Tool Options:
        public void Refresh()
        { }

        public void UpdateAlignment()
        { }
    }
}
