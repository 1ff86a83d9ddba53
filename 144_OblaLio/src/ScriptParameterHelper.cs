/*
 * Creates UI commands for script parameters and routes their Execute and Update events through two
 * static dictionaries keyed by command name. GetCommand builds the name, reuses a command already
 * in UICommandManager or creates and registers a new one, and records the delegates under that
 * name. Only a newly created command is subscribed to ExecuteHandle and UpdateHandle, so a reused
 * command reaches the new delegates only through the replaced dictionary entries. Initialize fills
 * the same dictionaries directly. TryGetParameter and TryGetParameterValue read a block's
 * parameter and run its value expression in a context.
 */
using System;
using System.Collections.Generic;
using OblaLio.UICommands;

namespace OblaLio
{
    public static class ScriptParameterHelper
    {
        /// <summary>
        /// A later registration under the same name overwrites the earlier delegate.
        /// </summary>
        private static readonly Dictionary<string, Action> HandlerMap = new Dictionary<string, Action>();
        private static readonly Dictionary<string, Action<UICommand>> UpdateMap = new Dictionary<string, Action<UICommand>>();

        /// <summary>
        /// The parameter of the block with the given name, from the block's parsed script.
        /// </summary>
        public static bool TryGetParameter(OblaLio.Scripting.IBlockBase block, string name, out OblaLio.Scripting.IScriptBlockParameterBase parameter)
        {
            return OblaLio.Scripting.ScriptBlockHelper.TryGetParameter(block, name, out parameter);
        }

        public static void ExecuteHandle(object sender, EventArgs args)
        {
            while (true)
            {
                // A sender that is not a UICommand, or a command with no name or no mapped
                // handler, is ignored.
                if (!(sender is UICommand command))
                    return;

                var commandName = command.CommandName;
                if (string.IsNullOrEmpty(commandName))
                    return;
                if (!HandlerMap.TryGetValue(commandName, out Action action))
                    return;

                action();
                // The check-box flag comes from ScriptSelectToolHandler.ScriptOptionsGroup, not
                // from this command, so it toggles whichever command just ran.
                if (ScriptSelectToolHandler.ScriptOptionsGroup.isCheckBox)
                    command.Checked = !command.Checked;
                return;
            }
        }

        public static void UpdateHandle(object sender, EventArgs args)
        {
            while (true)
            {
                if (!(sender is UICommand command))
                    return;

                var commandName = command.CommandName;
                if (string.IsNullOrEmpty(commandName))
                    return;
                if (!UpdateMap.TryGetValue(commandName, out Action<UICommand> action))
                    return;

                action(command);
                return;
            }
        }

        public static void Initialize(Action handler, Action<UICommand> update, string commandName)
        {
            // A null delegate leaves any existing mapping in place rather than removing it.
            if (handler != null)
                HandlerMap[commandName] = handler;

            if (update != null)
                UpdateMap[commandName] = update;
        }

        /// <summary>
        /// The form the script options call for a check box or button: a command with its handler
        /// and no update handler.
        /// </summary>
        public static UICommand GetCommand(int index, int instanceId, string name, string hint, Action handler)
        {
            // With a null update delegate no update mapping is added, and any existing one stays.
            return GetCommand(index, instanceId, name, hint, handler, null);
        }

        public static UICommand GetCommand(int index, int instanceId, string name, string hint, Action handler,
            Action<UICommand> update, string baseName = null)
        {
            while (true)
            {
                // With baseName null, index 2 and instanceId 7 the name is
                // "EditScriptParameter2_7", so the same index and instance always reach the same
                // command.
                var commandName =
                    (baseName ?? "EditScriptParameter") + index + "_" + instanceId;
                var createCommand = false;
                var command = UICommandManager.Instance.GetUICommand(commandName);
                if (command == null)
                {
                    command = new UICommand();
                    createCommand = true;
                }

                command.CommandName = commandName;
                command.Text = name;
                command.Hint = hint;
                // Checked is reset on every call, including when an existing command is reused.
                command.Checked = false;

                if (handler != null)
                    HandlerMap[commandName] = handler;

                if (update != null)
                    UpdateMap[commandName] = update;

                // Subscribing only on creation keeps a reused command from getting ExecuteHandle
                // and UpdateHandle a second time.
                if (createCommand)
                {
                    command.Execute += ExecuteHandle;
                    command.Update += UpdateHandle;
                    UICommandManager.Instance.UICommands.Add(command);
                }

                return command;
            }
        }

        /// <summary>
        /// The parameter's value, run in the context, as a T (an enum or number converts to the
        /// asked number type); false when it has no value, does not run or is no T.
        /// </summary>
        public static bool TryGetParameterValue<T>(OblaLio.Scripting.IFeatureTrackBlockContext context, OblaLio.Scripting.IScriptBlockParameterBase parameter, out T value)
        {
            value = default(T);
            object result;
            // A null parameter, a null value or a failed run returns false, with value left at
            // default.
            if (parameter?.Parameter?.Value == null || !parameter.Parameter.Value.TryRun(context, out result))
                return false;

            // An exact type match is returned without conversion.
            if (result is T typed)
            {
                value = typed;
                return true;
            }

            if (!(result is IConvertible))
                return false;

            try
            {
                // Converts through IConvertible with the invariant culture, so an int 3 asked as
                // double gives 3.0, and the string "1.5" gives 1.5 whatever the current culture. A
                // long 300 asked as byte throws OverflowException and returns false. Only cast,
                // format and overflow failures are caught; other exceptions propagate.
                value = (T)Convert.ChangeType(result, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                return false;
            }
        }
    }
}
