using System;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Arguments for graphics scene drag/drop events.
    /// </summary>
    [Serializable]
    public sealed class GraphicsSceneDragDropEventArgs : EventArgs
    {
        /// <summary>
        /// Private constructor.
        /// </summary>
        private GraphicsSceneDragDropEventArgs() { }

        /// <summary>
        /// Construct the arguments for a graphics scene drag/drop event.
        /// </summary>
        public GraphicsSceneDragDropEventArgs(string[] fileList, IHostWindow window) { this.fileList = fileList; this.window = window; }

        /// <summary>
        /// Construct the arguments for a graphics scene drag/drop event.
        /// </summary>
        public GraphicsSceneDragDropEventArgs(string[] fileList, bool autocadOptions) { this.fileList = fileList; this.window = null; this.autocadOptions = autocadOptions; }

        /// <summary>
        /// Get/set list of moniker filepaths.
        /// </summary>
        public string[] FileList { get => fileList; set => fileList = value; }

        /// <summary>
        /// Get/set host window.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IHostWindow Window { get => window; set => window = value; }

        /// <summary>
        /// Defaults to true; only the constructor taking the flag sets it otherwise, and that
        /// constructor leaves the window null.
        /// </summary>
        public bool AutocadOptions { get => autocadOptions; set => autocadOptions = value; }

        // Fields
        private IHostWindow window;
        /// <summary>
        /// Starts as an empty array rather than null, though either constructor can still store a
        /// null list.
        /// </summary>
        private string[] fileList = EmptyArray<string>.Default;
        /// <summary>
        /// True unless the flag constructor is used, including for the private constructor used by
        /// serializers.
        /// </summary>
        private bool autocadOptions = true;
    }
}
