using RalvoLio.ViewModels.Options;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;

namespace OblaLio.ViewModels.Options
{
    /// <inheritdoc/>
    internal class ToolOptionsExpanderViewModel : ToolOptionsBaseViewModel, IToolOptionsExpanderViewModel, IExpanderOption
    {
        /// <summary>
        /// Properties raise no change notifications, so later assignments reach the view only when
        /// it reads them again.
        /// </summary>
        public ToolOptionsExpanderViewModel(string header, IList<Tuple<string,object>> values)
        {
            Header = header;
            // The list is held by reference, not copied. Edits by the caller show up here.
            Values = values;
        }

        /// <inheritdoc/>
        public bool Checked { get; set; }

        /// <summary>
        /// Gets and sets the image of the expander. Drawn on the left hand side of the text
        /// </summary>
        public System.Drawing.Image Image { get; set; }

        /// <inheritdoc/>
        public string Header { get; set; }

        /// <summary>
        /// Gets and sets the expanded contents of the expander
        /// </summary>
        public IList<Tuple<string, object>> Values { get; set; }
    }
}
