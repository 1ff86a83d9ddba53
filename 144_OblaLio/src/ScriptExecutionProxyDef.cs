/*
 * Holds a script text as a stored-selection definition that evaluates to a ScriptExecutionProxy. A
 * definition is made new from a parent and a script, copied by Clone through the protected copy
 * constructor, or rebuilt on load. GetObjectData writes the script under "script" and names
 * ScriptExecutionProxyDef_v1 as the type to read it back, and that proxy builds this class and
 * then fills in the script through SetObjectData.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class ScriptExecutionProxyDef : NamedScriptGroupProxyDef, IScriptExecutionProxyDef
    {
        private string script;

        public void Rename(string newName)
        {
            
        }

        public ScriptExecutionProxyDef(
            IStoredSelectionDef parent,
            string script
            ) : base(parent)
        {
            this.script = script;
        }

        protected ScriptExecutionProxyDef(ScriptExecutionProxyDef other)
            : base(other)
        {
            script = other.script;
        }

        /// <summary>
        /// Leaves the script null; SetObjectData sets it afterwards from the version 1 proxy.
        /// </summary>
        protected internal ScriptExecutionProxyDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public IScriptExecutionProxy GetEvaluation(IEvalContext context)
        {
            return (IScriptExecutionProxy)base.GetEvaluation(context);
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new ScriptExecutionProxy(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new ScriptExecutionProxyDef(this);
        }

        public string Script
        {
            get { return this.script; }
            // Setting the same text does nothing; any change calls Backup before the field is
            // overwritten.
            set
            {
                if (value == this.script)
                {
                    return;
                }

                this.Backup();

                this.script = value;
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("script", script);
            DeserializationProxy.SetType(info, typeof (ScriptExecutionProxyDef_v1));
        }

        internal void SetObjectData(ScriptExecutionProxyDef_v1 data)
        {
            script = data.script;
        }
    }
}
