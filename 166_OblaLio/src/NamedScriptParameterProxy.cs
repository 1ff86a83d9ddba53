/*
 * Evaluation for a named script parameter proxy. It exposes its definition and its parent cast to
 * the parameter interfaces and never creates an occurrence. In this class Value is a plain stored
 * number. SetPendingValue returns a new empty list of affected script groups on each call, and
 * SetValueFromApi and Rename do nothing. All four members are virtual, so any real behaviour comes
 * from overrides.
 */
namespace OblaLio
{
    public class NamedScriptParameterProxy : OblaLio.Evaluation, OblaLio.INamedScriptParameterProxy, OblaLio.IEvaluation, OblaLio.IDeleteStateProvider, OblaLio.IHasMoniker<OblaLio.IEvaluation>
    {
        protected internal NamedScriptParameterProxy(OblaLio.IEvalContext context, OblaLio.INamedScriptParameterProxyDef def) :
                base(context, ((OblaLio.IDefinition)(def)))
        {
        }

        public OblaLio.INamedScriptParameterProxyDef Definition
        {
            get
            {
                return ((OblaLio.INamedScriptParameterProxyDef)(base.Definition));
            }
        }

        OblaLio.IDefinition OblaLio.IEvaluation.Definition
        {
            get
            {
                return base.Definition;
            }
        }

        public new OblaLio.INamedScriptParameter Parent
        {
            get
            {
                return ((OblaLio.INamedScriptParameter)(base.Parent));
            }
        }

        public sealed override OblaLio.IOccurrence CreateOccurrence(OblaLio.IInstance instance)
        {
            return null;
        }

        public virtual double Value
        {
            get;
            set;
        }

        /// <summary>
        /// Gives back a fresh empty list on each call, so callers may change the result without
        /// touching shared state.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<OblaLio.INamedScriptGroup> SetPendingValue(double value)
        {
            return new System.Collections.Generic.List<INamedScriptGroup>();
        }

        public virtual void SetValueFromApi(double value)
        {
        }

        public virtual void Rename(string newName, string oldName)
        {
        }
    }
}
