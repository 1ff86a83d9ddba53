using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using RalvoLio.ViewModels;
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Commands;
using ActiproSoftware.WinUICore.Commands;
using ActiproSoftware.WinUICore.Input;
using RalvoLio.Controls.Script;
using WindowsForms = System.Windows.Forms;

namespace ScriptEditor
{
    /// <summary>
    /// Interaction logic for ScriptEditorControl.xaml
    /// </summary>
    public partial class ScriptEditorControl : ScriptEditorControlBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptEditorControl"/> class.
        /// </summary>
        public ScriptEditorControl()
        {
            InitializeComponent();

            // The hosts are built only after InitializeComponent, because the containers they are
            // added to are created there.
            var lineEditorHost = new WindowsFormsHost { Child = lineEditor };
            lineEditorContainer.Children.Add(lineEditorHost);

            var scriptEditorHost = new WindowsFormsHost { Child = scriptEditor };
            scriptEditorContainer.Children.Add(scriptEditorHost);
        }

        /// <summary>
        /// Called when the output window gets new text output in it
        /// </summary>
        protected override void outputText_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Output text is appended at the end, so scrolling to the bottom keeps the newest
            // lines in view.
            outputScrollViewer.ScrollToBottom();
        }

        protected override void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            base.UserControl_DataContextChanged(sender, e);

            // The as cast gives null for any other kind of data context, and then the current
            // output document is left as it was.
            var viewModel = e.NewValue as IScriptEditorViewModel;
            if (viewModel != null)
                outputText.Document = viewModel.Output;
        }
    }

    /// <summary>
    /// A Syntax Editor for OblaLio
    /// </summary>
    public class OblaLioSyntaxEditor : SyntaxEditor
    {
        /// <summary>
        /// The backspace command for the editor
        /// </summary>
        public EditCommand BackSpaceCommand { get; private set; }

        /// <summary>
        /// Resets the command links and replaces the list of editor commands
        /// </summary>
        public override void ResetCommandLinks()
        {
            base.ResetCommandLinks();
            // This runs after the base reset, so the default links exist and can be changed; every
            // reset applies the changes again.
            foreach (CommandLink link in CommandLinks)
            {
                if(link.KeyBinding != null && link.KeyBinding.Key == WindowsForms.Keys.I)
                {
                    if (link.KeyBinding.Modifiers == (ActiproSoftware.WinUICore.Input.ModifierKeys.Control | ActiproSoftware.WinUICore.Input.ModifierKeys.Shift) ||
                        link.KeyBinding.Modifiers == ActiproSoftware.WinUICore.Input.ModifierKeys.Control)
                    {
                        link.Enabled = false;
                        link.KeyBinding = new KeyBinding(ActiproSoftware.WinUICore.Input.ModifierKeys.Alt, WindowsForms.Keys.I);
                    }
                    
                }
                // The link is found by its command name; if several match, the last one sets
                // BackSpaceCommand, and the property stays null if none match.
                if (link.Command.Name == "BackspaceCommand")
                {
                    link.KeyBinding = new KeyBinding(ActiproSoftware.WinUICore.Input.ModifierKeys.Control | ActiproSoftware.WinUICore.Input.ModifierKeys.Alt, WindowsForms.Keys.Back);
                    BackSpaceCommand = link.Command as EditCommand;
                } 
            }
        } 
    }
}
