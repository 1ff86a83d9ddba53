using System.Collections.Generic;
using System.Drawing;
using OblaLio.Scripting;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio;

internal partial class ScriptSelectToolHandler
{
    /// <summary>
    /// The title is the tool's hint. Every selection input of the parameter groups gets its own
    /// numbered selection toggle, in group and item order; the window's filter as it is now is
    /// kept, so each toggle's narrowing starts again from it.
    /// </summary>
    public ScriptSelectToolHandler(IInteractionWindow window, IScriptSelectionTool tool, string title, IList<IScriptParameterGroup> parameters)
        : base(window)
    {
        _tool = tool;
        _hint = title;
        _parameterGroups = parameters ?? new List<IScriptParameterGroup>();
        _uiDictionary = new Dictionary<UICommand, IScriptSelectionInputParameterObject>();
        _orderedCommandList = new List<UICommand>();
        _oldFilterSettings = window.FilterSettings.Clone();
        foreach (var group in _parameterGroups)
        {
            if (group.Items == null)
                continue;
            foreach (var item in group.Items)
            {
                if (item is IScriptSelectionInputParameterObject selectionInput)
                {
                    var command = GetInstancedCommand(selectionInput);
                    _uiDictionary[command] = selectionInput;
                    _orderedCommandList.Add(command);
                }
            }
        }
    }

    internal sealed partial class ScriptOptionsGroup
    {
        /// <summary>
        /// A group of the options panel headed by the parameter group's name, with one option for
        /// each parameter in item order; index is the running option number shared by all groups.
        /// </summary>
        public ScriptOptionsGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler, IList<IScriptParameterObject> items,
            string headerText, string headerImageKey, Image headerImage, ref int index)
            : base(panel, null, headerText, headerImageKey, headerImage)
        {
            _handler = handler;
            _headerText = headerText;
            if (items == null)
                return;
            foreach (var item in items)
            {
                switch (item)
                {
                    case IScriptTextBoxParameterObject textBox:
                        CreateParameter(textBox, ref index);
                        break;
                    case IScriptCheckParameterObject check:
                        CreateParameter(check, ref index);
                        break;
                    case IScriptButtonParameterObject button:
                        CreateParameter(button, ref index);
                        break;
                    case IScriptLabelParameterObject label:
                        CreateParameter(label, ref index);
                        break;
                    case IScriptSpacerParameterObject spacer:
                        CreateParameter(spacer, ref index);
                        break;
                    case IScriptComboBoxParameterObject comboBox:
                        CreateParameter(comboBox, ref index);
                        break;
                    case IScriptColorParameterObject color:
                        CreateParameter(color, ref index);
                        break;
                    case IInputHelperExternalOptions external:
                        CreateParameter(external, ref index);
                        break;
                }
            }
        }
    }
}
