using System.Windows.Forms;
using System.Collections.Generic;
using OblaLio.UICommands;

namespace OblaLio
{
    /// <summary>
    /// A list of EmbeddedTabControl. This is used to populate the analysis feature's tab headers
    /// and display area in Discovery
    /// </summary>
    public class EmbeddedTabControlList : List<EmbeddedTabControl>
    {
        /// <summary>
        /// Each entry pairs a control with its tab header text.
        /// </summary>
        public EmbeddedTabControlList()
            : base()
        {
        }
    }

    /// <summary>
    /// A control item in EmbeddedTabControlList
    /// </summary>
    public class EmbeddedTabControl
    {
        public string Name
        {
            get;
            set;
        }

        public Control Control
        {
            get;
            set;
        }

        public UICommand ControllingCommand
        {
            get;
            set;
        }

        /// <summary>
        /// A control item in EmbeddedTabControlList
        /// </summary>
        /// <param name="control">The control to be displayed</param>
        /// <param name="name">The name used in the tab header</param>
        public EmbeddedTabControl(Control control, string name, UICommand controllingComand = null)
        {
            Control = control;
            Name = name;
            ControllingCommand = controllingComand;
        }

    }
}
