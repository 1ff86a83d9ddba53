/*
 * Abstract evaluation that stands for a named script group inside an evaluation context. It keeps
 * the proxy definition it was built from and returns it, and its parent, cast to the script-group
 * interfaces. Subclasses supply renaming, the script text, the script group itself, execution and
 * the map of parameters the script uses. It never creates an occurrence for an instance.
 */
namespace OblaLio
{
    using OblaLio.Collections;

    public abstract class NamedScriptGroupProxy : OblaLio.Evaluation, OblaLio.INamedScriptGroupProxy, OblaLio.IEvaluation, OblaLio.IDeleteStateProvider, OblaLio.IHasMoniker<OblaLio.IEvaluation>
    {
        protected internal NamedScriptGroupProxy(OblaLio.IEvalContext context, OblaLio.INamedScriptGroupProxyDef def) :
                base(context, ((OblaLio.IDefinition)(def)))
        {
        }

        public OblaLio.INamedScriptGroupProxyDef Definition
        {
            get
            {
                return ((OblaLio.INamedScriptGroupProxyDef)(base.Definition));
            }
        }

        /// <summary>
        /// The explicit IEvaluation implementation returns the base definition as a plain
        /// IDefinition, while the public property above casts it to the proxy definition type.
        /// </summary>
        OblaLio.IDefinition OblaLio.IEvaluation.Definition
        {
            get
            {
                return base.Definition;
            }
        }

        public new OblaLio.INamedScriptGroup Parent
        {
            get
            {
                return ((OblaLio.INamedScriptGroup)(base.Parent));
            }
        }

        /// <summary>
        /// Sealed and returns null, so no subclass can make this proxy produce an occurrence for an
        /// instance.
        /// </summary>
        public sealed override OblaLio.IOccurrence CreateOccurrence(OblaLio.IInstance instance)
        {
            return null;
        }

        public abstract void Rename(string newName);

        public abstract string Script
        {
            get;
            set;
        }

        public abstract OblaLio.IScriptGroup ScriptGroup
        {
            get;
        }

        public abstract void Execute();

        public abstract System.Collections.Generic.IDictionary<string, object> UsedParameters
        {
            get;
        }
    }
}
