/*
 * Links a named script group to a script group kept by the session's script group manager, matched
 * by the parent's name. The ScriptGroup getter finds that group on first use, creates it from the
 * parent's name and this proxy's script if it is missing, and caches the result. Setting Script
 * clears the cache, so the next access looks the group up again. Execute, UsedParameters, Rename
 * and Delete all go through ScriptGroup. Create builds a definition from a stored selection and
 * evaluates it in the selection's context.
 */
namespace OblaLio
{
    using System.Collections.Generic;

    using OblaLio.Collections;
    using OblaLio.UserInterface;

    /// <summary>
    /// Script execution proxy for the selection.
    /// </summary>
    public class ScriptExecutionProxy : NamedScriptGroupProxy, IScriptExecutionProxy
    {
        /// <summary>
        /// Rename the script execution proxy.
        /// </summary>
        public override void Rename(string newName)
        {
            // Reading ScriptGroup here may find or create the manager's group before it is
            // renamed. The parent's name used for lookup is not changed.
            var group = this.ScriptGroup;
            if (group != null)
            {
                group.Name = newName;
            }
        }

        /// <summary>
        /// Create the script execution proxy.
        /// </summary>
        public static IScriptExecutionProxy Create(IStoredSelection parent, string script)
        {
            var def = new ScriptExecutionProxyDef(parent.Definition, script);
            // The stored selection is cast to IEvaluation so the new definition is evaluated in
            // the parent's context.
            return def.GetEvaluation(((IEvaluation)parent).Context);
        }

        /// <summary>
        /// Create the instance.
        /// </summary>
        protected internal ScriptExecutionProxy(IEvalContext context, IScriptExecutionProxyDef def)
            : base(context, def)
        {
        }

        /// <summary>
        /// Get the definition.
        /// </summary>
        public IScriptExecutionProxyDef Definition
        {
            get
            {
                return (IScriptExecutionProxyDef)base.Definition;
            }
        }

        /// <summary>
        /// The explicit interface member returns the untyped base definition, while the public
        /// property returns it cast to IScriptExecutionProxyDef.
        /// </summary>
        IDefinition IEvaluation.Definition
        {
            get
            {
                return base.Definition;
            }
        }

        /// <summary>
        /// The IScriptGroup for the script proxy.
        /// </summary>
        private IScriptGroup FindScriptGroup()
        {
            // Performs a linear search by name. If several groups share the parent's name, the
            // first one enumerated wins.
            var groupManager = Session.Current.ScriptingContext.ScriptGroupManager;
            foreach (IScriptGroup scriptGroup in groupManager.GetScriptGroups())
            {
                if (scriptGroup.Name == this.Parent.Name)
                {
                    return scriptGroup;
                }
            }

            return null;
        }

        private IScriptGroup scriptGroup;

        /// <summary>
        /// Gets the IScriptGroup for this proxy.
        /// </summary>
        public override IScriptGroup ScriptGroup
        {
            get
            {
                // The cached group is reused until the Script setter clears it.
                if (this.scriptGroup == null)
                {
                    this.scriptGroup = FindScriptGroup();
                    if (this.scriptGroup == null)
                    {
                        // If no group has the parent's name, one is created from that name and
                        // this proxy's script.
                        this.scriptGroup = Session.Current.ScriptingContext.ScriptGroupManager
                            .CreateScriptGroup(
                                this.Parent.Name,
                                this.Script);
                        // If creation fails, a status message is shown and the cache stays null,
                        // so the next access tries the lookup and creation again.
                        if (this.scriptGroup == null)
                        {
                            Session.Current.StatusQueue.ReportStatus(
                                "Unable to create a group",
                                StatusMessageType.Information);
                            this.scriptGroup = null;
                        }
                    }
                }

                return this.scriptGroup;
            }
        }

        /// <summary>
        /// Execute the script.
        /// </summary>
        public override void Execute()
        {
            // With no group available, nothing runs.
            if (this.ScriptGroup == null)
            {
                return;
            }

            var scriptManager = Session.Current.ScriptingContext.ScriptGroupManager;
            // The group is run alone in a one-element list, and the completion callback does
            // nothing.
            scriptManager.RunPublishedScripts(
                ListHelper.List<IScriptGroup>(this.ScriptGroup), ScriptFinishedCallBack);
        }

        public void ScriptFinishedCallBack()
        {
        }

        /// <summary>
        /// The used parameters.
        /// </summary>
        public override IDictionary<string, object> UsedParameters
        {
            get
            {
                if (this.ScriptGroup == null)
                {
                    // With no group, a shared empty dictionary is returned instead of a new one.
                    return EmptyDictionary<string, object>.Default;
                }

                // Keeps the manager's parameters whose names the group uses. For example, if the
                // group uses {"width","height"} and the manager holds {"width":2, "depth":3}, the
                // result is {"width":2}. A used name that the manager does not hold is left out.
                var usedParameters = new Dictionary<string, object>();
                var names = this.ScriptGroup.UsedParameters;
                foreach (var parameter in Session.Current.ScriptingContext.ScriptGroupManager.GetScriptGroupParameters())
                {
                    if (names.Contains(parameter.Key))
                    {
                        usedParameters.Add(parameter.Key, parameter.Value);
                    }
                }

                return usedParameters;
            }
        }

        /// <summary>
        /// Script.
        /// </summary>
        public override string Script
        {
            get
            {
                return this.Definition.Script;
            }

            set
            {
                // Forcing the script group to be looked up again at getter.
                this.scriptGroup = null;
                this.Definition.Script = value;
            }
        }

        /// <summary>
        /// Delete the script.
        /// </summary>
        public override void Delete()
        {
            // Reading ScriptGroup may look up or create the group before it is removed.
            Session.Current.ScriptingContext.ScriptGroupManager.RemovePublishedScript(this.ScriptGroup);
        }
    }
}
