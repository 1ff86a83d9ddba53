using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio
{
    public static partial class InteractiveScriptInput
    {
        /// <summary>
        /// Called on the script's thread: the script's open command is closed, a script selection
        /// tool for the title and parameter groups is set in the active window, and the interpreter
        /// waits until CallBack continues it. The selections are the window's when the user
        /// completed the tool.
        /// </summary>
        public static bool StartInteractiveInput(IScriptingContextImplementation context, string title, IList<IScriptParameterGroup> parameters, out ICollection<IEvaluation> primarySelection, out ICollection<IEvaluation> secondarySelection)
        {
            ScriptSelectTool tool = null;
            _commandName = null;
            _toolChanged = false;
            ScriptHelper.ExecuteScriptOnMainThread(() =>
            {
                // The command is opened again under its name by CallBack, so the script goes on
                // inside it.
                if (Session.Current.CurrentCommand != null)
                {
                    _commandName = Session.Current.CurrentCommand.Name;
                    Session.Current.EndCommand();
                    Session.Current.OnEndInterruptibleOperation(new EventArgs());
                }

                IInteractionWindow window = InteractionWindow.ActiveWindow;
                tool = new ScriptSelectTool(window, title, parameters);
                tool.SetCompletionDelegate(CallBack);
                ScriptHelper.InScriptSelectionTool = true;
                SetToolCommand.Execute(window, tool);

                window.ActiveToolChanging += ActiveWindowOnActiveToolChanging;
                ScriptHelper.ScriptAborting += ScriptHelperOnScriptAborting;
                SetToolCommand.BeforeExecute += SetToolCommandOnBeforeExecute;
            });

            // On the interpreter's own thread this waits until CallBack continues it.
            context.ActiveEnvironment.Interpreter.Pause();

            primarySelection = new List<IEvaluation>();
            secondarySelection = new List<IEvaluation>();
            if (_toolChanged || !tool.Completed)
            {
                return false;
            }

            IInteractionContext selectionContext = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>();
            primarySelection = selectionContext.Selection.ToList();
            secondarySelection = selectionContext.SecondarySelection.ToList();
            return true;
        }
    }
}
