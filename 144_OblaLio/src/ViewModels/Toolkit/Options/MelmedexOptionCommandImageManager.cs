/*
 * Converts a UI command's System.Drawing bitmap into a WPF image stored in the shared toolkit
 * resource dictionary, and points the command's ToolkitImageResource at that entry. Whether the
 * large or the small bitmap is used is fixed at construction.
 */
using System;
using System.Text;
using OblaLio.UICommands;
using System.Windows.Controls;
using Image = System.Windows.Controls.Image;
using System.Windows.Media;
using System.Windows.Interop;
using System.Windows;
using DrawingImage = System.Drawing.Image;

namespace OblaLio.ViewModels.Toolkit.Options
{
    internal class MelmedexOptionCommandImageManager 
    {
        readonly bool _largeBitmaps;
        public readonly object ResourceKey;

        public UICommand Command { get; private set; }
       
        /// <summary>
        /// Keeps the command's (large or small) bitmap as a toolkit image resource under a key of
        /// its own, from now on and whenever the command's image changes.
        /// </summary>
        public MelmedexOptionCommandImageManager(UICommand command, bool largeBitmaps)
        {
            Command = command;
            _largeBitmaps = largeBitmaps;
            // For example, command "Save" with large bitmaps gets the key "Save.LargeImage", and
            // with small ones "Save.Image".
            ResourceKey = command.CommandName + (largeBitmaps ? ".LargeImage" : ".Image");
            // The command's ImageChanged event holds a reference to this manager through this
            // handler.
            Command.ImageChanged += OnImageChanged;
            Update();
        }

        private void OnImageChanged(object sender, EventArgs e)
        {
            Update();
        }

        private DrawingImage Bitmap
        {
            get
            {
                return _largeBitmaps ?  Command.LargeImage :  Command.Image;
            }
        }

        /// <summary>
        /// A resource is stored only when a bitmap exists, the command has no ImageResource, and
        /// ToolkitImageResource is unset or already this key, so a toolkit image set by someone
        /// else is left alone.
        /// </summary>
        private void Update()
        {
            if (Bitmap != null)
            {
                if (string.IsNullOrEmpty(Command.ImageResource))
                {
                    if (Command.ToolkitImageResource == null || Command.ToolkitImageResource == ResourceKey)
                    {
                        var source = CommandViewModel.Convert(Bitmap as System.Drawing.Bitmap);
                        ResourceManagerViewModel.Instance.Resources[ResourceKey] = source;
                        Command.ToolkitImageResource = ResourceKey;
                        // IsBitmap is never reset to false after this.
                        IsBitmap = true;
                    }
                }
            }
        }

        public bool IsBitmap { get; private set; }
    }
}
