/*
 * Binds a named script parameter to the parameter of the same name in the session's script group
 * manager. Create registers the parameter with the manager at its definition's value. Setting
 * Value, or calling SetValueFromApi, goes through SetValue. That method opens a session command
 * when none is active, notes which groups were already pending, stores the value and asks the
 * manager to change the parameter. The command is closed by the manager's completion callback or,
 * if the change throws, in the catch block. SetPendingValue stores a value without that command
 * and returns the groups that use the parameter. Rename and Delete keep the manager's parameter
 * table and the scripts' references in step with the parameter.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using OblaLio.SessionCore;
    using OblaLio.UserInterface;

    /// <summary>
    /// Parameter for the script.
    /// </summary>
    public class ScriptParameterProxy : NamedScriptParameterProxy, IScriptParameterProxy
    {
        /// <summary>
        /// Create the script parameter.
        /// </summary>
        public static IScriptParameterProxy Create(INamedScriptParameter parent)
        {
            // The parent's definition is treated as a stored-selection definition to build the
            // proxy definition.
            var def = new ScriptParameterProxyDef(
                (IStoredSelectionDef)parent.Definition);
            // The document stays null when the parent has no evaluation context.
            IDocument doc = null;
            if (parent != null && ((IEvaluation)parent).Context != null)
            {
                doc = ((IEvaluation)parent).Context.Document;
            }

            // Registers the parameter under the parent's name with the definition's starting value
            // before the proxy is evaluated.
            Session.Current.ScriptingContext.ScriptGroupManager.SetScriptGroupParameter(
                parent.Name, "", def.Value, doc);

            return (IScriptParameterProxy)((Definition)def).GetEvaluation(((IEvaluation)parent).Context);
        }

        /// <summary>
        /// Create the instance.
        /// </summary>
        protected internal ScriptParameterProxy(IEvalContext context, IScriptParameterProxyDef def)
            : base(context, def)
        {
        }

        /// <summary>
        /// Get the definition.
        /// </summary>
        public IScriptParameterProxyDef Definition
        {
            get
            {
                return (IScriptParameterProxyDef)base.Definition;
            }
        }

        IDefinition IEvaluation.Definition
        {
            get
            {
                return base.Definition;
            }
        }

        /// <summary>
        /// Sets the pending value. Calling SetPendingValue changes the value
        /// of the script parameter and returns the list of script groups that
        /// need to be executed to refresh the parameter.
        /// </summary>
        public override ICollection<INamedScriptGroup> SetPendingValue(double value)
        {
            // An unchanged value returns an empty list and leaves the manager untouched.
            if (this.Definition.Value == value)
            {
                return new List<INamedScriptGroup>();
            }

            ICollection<INamedScriptGroup> pending = new List<INamedScriptGroup>();
            var parent = base.GetParent<IStoredSelectionTable>();
            if (parent != null)
            {
                // Each group refreshes its cached used-parameter states first. A group is reported
                // if its used parameters contain this parameter's name. For example, changing
                // "width" reports a group that uses {"width"} and skips one that uses only
                // {"depth"}.
                foreach (INamedScriptGroup groupProxy in parent.GetChildren<INamedScriptGroup>())
                {
                    groupProxy.Definition.CacheUsedParameterUpdateStates();
                    if (groupProxy.ScriptProxy.UsedParameters.Keys.Contains(
                        base.Parent.Name))
                    {
                        pending.Add(groupProxy);
                    }
                }
            }

            IDocument doc = null;
            if (base.Parent != null && ((IEvaluation)base.Parent).Context != null)
            {
                doc = ((IEvaluation)base.Parent).Context.Document;
            }

            // The manager is updated before the definition. If this call throws, the definition
            // keeps its old value.
            Session.Current.ScriptingContext.ScriptGroupManager.SetScriptGroupParameter(
                base.Parent.Name,
                "",
                value,
                doc);

            this.Definition.Value = value;

            return pending;
        }

        /// <summary>
        /// Set the value from API so that modules recording API calls won't record this.
        /// </summary>
        public override void SetValueFromApi(double value)
        {
            // Passes fromApi = true so the manager can tell API changes apart from user edits.
            SetValue(value, true);
        }

        /// <summary>
        /// Gets or sets the value of the script parameter.
        /// </summary>
        public override double Value
        {
            get
            {
                return this.Definition.Value;
            }

            set
            {
                SetValue(value, false);
            }
        }

        /// <summary>
        /// Sets the value for the named script parameter.
        /// </summary>
        private void SetValue(double value, bool fromApi)
        {
            // An unchanged value is a no-op, so no command is opened that would need closing.
            if (this.Definition.Value == value)
            {
                return;
            }

            // A command is opened only at nesting level 0. A change made inside another command
            // becomes part of it, and startCommand tells both the manager and the callback whether
            // there is a command to close.
            var startCommand = ((ISessionCore)Session.Current).NestingLevel == 0;
            if (startCommand)
            {
                // The command and the interruptible operation are started on the main thread, in
                // that order. They are ended in reverse order.
                ScriptHelper.ExecuteScriptOnMainThread(new Task(
                    () =>
                    {
                        Session.Current.StartCommand("Set Script Parameter", true, false, false);
                        Session.Current.OnBeginInterruptibleOperation(new EventArgs());
                    }));
            }

            // The old value is kept so the catch block can restore it.
            var oldValue = this.Definition.Value;
            try
            {
                ICollection<string> updated = new List<string>();
                var parent = GetParent<IStoredSelectionTable>();
                if (parent != null)
                {
                    // Caches are refreshed first. The names of groups already pending before the
                    // change are collected and passed to the manager.
                    foreach (INamedScriptGroup groupProxy in parent.GetChildren<INamedScriptGroup>())
                    {
                        groupProxy.Definition.CacheUsedParameterUpdateStates();
                        if (groupProxy.State == NamedScriptGroupState.Pending)
                        {
                            updated.Add(groupProxy.Name);
                        }
                    }
                }

                // The definition is updated before the manager is called, so a throw from the
                // manager is undone in the catch block.
                Definition.Value = value;

                IDocument doc = null;
                if (Parent != null && ((IEvaluation)Parent).Context != null)
                {
                    doc = ((IEvaluation)Parent).Context.Document;
                }

                // The manager gets the document, the origin flag, the pending group names and
                // startCommand. Its callback closes the command opened above.
                Session.Current.ScriptingContext.ScriptGroupManager.ChangeScriptGroupParameter(
                    Parent.Name,
                    value,
                    doc,
                    fromApi,
                    updated,
                    startCommand,
                    () =>
                    {
                        ScriptFinishedCallBack(startCommand);
                    });
            }
            catch (Exception)
            {
                // If the change throws, the command opened above is closed here, because the
                // completion callback will never run. The previous value is restored and the
                // exception is rethrown.
                Definition.Value = oldValue;
                if (startCommand)
                {
                    ScriptHelper.ExecuteScriptOnMainThread(new Task(
                        () =>
                        {
                            Session.Current.OnEndInterruptibleOperation(new EventArgs());
                            Session.Current.EndCommand(false, false);
                        }));
                }

                throw;
            }
        }

        public override void Rename(string newName, string oldName)
        {
            // The old entry is removed, and the current value is then registered under the new
            // name with the old name passed along and no document. Every script group that uses
            // the old name has its reference renamed.
            Session.Current.ScriptingContext.ScriptGroupManager.RemoveScriptGroupParameter(oldName);
            Session.Current.ScriptingContext.ScriptGroupManager
                .SetScriptGroupParameter(newName, oldName, Value, null);
            foreach (var script in
                Session.Current.ScriptingContext.ScriptGroupManager.GetScriptGroups()
                .Where(g => g.UsedParameters.Contains(oldName)))
            {
                script.RenameParameter(oldName, newName);
            }
        }

        /// <summary>
        /// Does nothing unless this call opened the command. Otherwise it ends the interruptible
        /// operation and then the command, on the main thread.
        /// </summary>
        public static void ScriptFinishedCallBack(bool startCommand)
        {
            if (startCommand)
            {
                ScriptHelper.ExecuteScriptOnMainThread(new Task(
                    () =>
                    {
                        Session.Current.OnEndInterruptibleOperation(new EventArgs());
                        Session.Current.EndCommand(false, false);
                    }));
            }
        }

        public override void Delete()
        {
            // The manager's parameter is removed under the parent's name before the base deletion
            // runs.
            Session.Current.ScriptingContext.ScriptGroupManager.RemoveScriptGroupParameter(Parent.Name);
            base.Delete();
        }
    }
}
