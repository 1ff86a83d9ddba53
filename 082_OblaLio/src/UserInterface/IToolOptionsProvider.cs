using System;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Hosts a tool's options panel in a window; tool changes are bracketed by BeginToolChange and
    /// EndToolChange.
    /// </summary>
    public interface IToolOptionsProvider : IDisposable
    {
        void Initialize(IHasToolOptions tool, bool enabling, bool isDummyWindow = false);
        void Clear();
        IHasToolOptions CurrentTool { get; }
        ProviderMode Mode { get; set; }
        Control OptionsPanelControl { get; }
        bool IsValid { get; }
        void BeginToolChange(bool isDummyWindow = false);
        /// <summary>
        /// The operation says whether the new tool replaces the current one or is pushed or popped
        /// on a stack.
        /// </summary>
        void EndToolChange(bool isDummyWindow = false, SetToolOperation operation = SetToolOperation.Set);
        void SectionChange();
        event EventHandler ToolChanging;
        event EventHandler ToolChanged;
    }

    /// <summary>
    /// How the options panel is presented.
    /// </summary>
    public enum ProviderMode
    {
        Form,
        ViewModel,
        Toolkit,
        // The WPF options panel is the view model's.
        WPF = ViewModel,
        // The cockpit appearance shows the options in the toolkit's panels.
        Cockpit = Toolkit
    }
}
