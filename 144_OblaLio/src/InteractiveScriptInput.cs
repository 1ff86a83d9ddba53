/*
 * Ends an interactive script selection. CallBack detaches the three handlers below, then queues
 * work on the main thread that restarts any pending command, aborts the script if the tool
 * changed, resumes a paused interpreter and clears the in-script selection flag. Each handler
 * records in the shared volatile fields whether the tool changed, then calls CallBack.
 */
using System;
using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    public static partial class InteractiveScriptInput
    {
        private static volatile string _commandName = null;
        private static volatile bool _toolChanged = false;

        public static void CallBack()
        {
            // The loop body returns on its first pass, so it runs once.
            while (true)
            {
                // Detaching first stops a later tool change, abort or set-tool command from
                // re-entering CallBack through these handlers.
                InteractionWindow.ActiveWindow.ActiveToolChanging -= ActiveWindowOnActiveToolChanging;
                ScriptHelper.ScriptAborting -= ScriptHelperOnScriptAborting;
                SetToolCommand.BeforeExecute -= SetToolCommandOnBeforeExecute;
                ScriptHelper.ExecuteScriptOnMainThread(() =>
                {
                    if (!string.IsNullOrEmpty(_commandName))
                    {
                        Session.Current.StartCommand(_commandName, true, false, false);
                        Session.Current.OnBeginInterruptibleOperation(new EventArgs());
                    }

                    // Aborts only when one of the tool-change handlers has set _toolChanged.
                    if (_toolChanged) ScriptHelper.RequestAbortAndWait();
                    // The ?? false treats a missing context or environment as not paused.
                    if (Session.Current.ScriptingContext?.ActiveEnvironment?.Interpreter.IsScriptPaused ?? false)
                        Session.Current.ScriptingContext.ActiveEnvironment.Interpreter.Continue();
                    ScriptHelper.InScriptSelectionTool = false;
                });

                return;
            }
        }

        private static void SetToolCommandOnBeforeExecute(object sender, EventArgs eventArgs)
        {
            _toolChanged = true;
            CallBack();
        }

        private static void ScriptHelperOnScriptAborting()
        {
            CallBack();
        }

        private static void ActiveWindowOnActiveToolChanging(object sender, ToolChangedEventArgs toolChangedEventArgs)
        {
            _toolChanged = true;
            CallBack();
        }
    }
}
