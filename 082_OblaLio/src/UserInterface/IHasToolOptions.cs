using System;
using System.Windows.Forms;
using OblaLio.Scripting;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Provides access to the dynamic tool settings panel in a tool.
    /// </summary>
    public interface IHasToolOptions
    {
        /// <summary>
        /// Marked obsolete; new code should call the GetToolOptionsUI() extension method.
        /// </summary>
        [Obsolete("This Field is obsolete, Use the GetToolOptionsUI() extension method instead")]
        UserControl OptionsPanel { get; }

        /// <summary>
        /// With enable false, the panel is built but its options are disabled.
        /// </summary>
        void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable);

        string OptionsPanelName { get; }

        /// <summary>
        /// Triggered if the current options panel was replaced by a different one.
        /// </summary>
        event EventHandler PanelChanged;
    }
}
