/*
 * Serializable definition that stores a modify script, a measure script and an optional desired
 * value for a ScriptToolProxy. Its setters skip unchanged values and call Backup before any
 * change. Serialization writes three named fields and redirects reading to ScriptToolProxyDef_v1,
 * which hands data back through SetObjectData. Update is valid only when both scripts pass
 * ParameterScriptHelper checks, and CreateEvaluation produces the matching ScriptToolProxy.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class ScriptToolProxyDef : DefinitionWithUpdate, IScriptToolProxyDef, ISerializable, IDeserializationCallback
    {
        #region Constructors

        /// <summary>
        /// Used when deserializing; the three fields stay at their defaults until SetObjectData
        /// copies them in.
        /// </summary>
        public ScriptToolProxyDef(IDeserializationProxy proxy)
            : base(proxy) { }

        #endregion Constructors

        #region Serialization

        /// <summary>
        /// Hides the base method rather than overriding it. The base data is written first, then
        /// the three values under the names "desiredValue", "modifyScript" and "measureScript".
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            
            info.AddValue("desiredValue", desiredValue);
            info.AddValue("modifyScript", modifyScript);
            info.AddValue("measureScript", measureScript);

            // Redirects deserialization to ScriptToolProxyDef_v1 instead of this type, so the
            // stored format is tied to that class.
            DeserializationProxy.SetType(info, typeof(ScriptToolProxyDef_v1));
        }

        /// <summary>
        /// Copies every stored value without calling Backup, unlike the property setters.
        /// </summary>
        internal void SetObjectData(ScriptToolProxyDef_v1 data)
        {
            this.desiredValue = data.desiredValue;
            this.modifyScript = data.modifyScript;
            this.measureScript = data.measureScript;
        }

        public void OnDeserialization(object sender)
        {
        }

        #endregion Serialization

        #region Constructors

        public ScriptToolProxyDef(IStoredSelectionDef parent, string modifyScript, string measureScript, double desiredValue)
            : base(parent)
        {
            this.modifyScript = modifyScript;
            this.measureScript = measureScript;
            this.desiredValue = desiredValue;
        }

        /// <summary>
        /// Copies the script strings by reference and the nullable value as is, so a clone starts
        /// out equal to its source.
        /// </summary>
        public ScriptToolProxyDef(ScriptToolProxyDef other)
            : base(other)
        {
            this.modifyScript = other.modifyScript;
            this.measureScript = other.measureScript;
            this.desiredValue = other.desiredValue;
        }
        #endregion Constructors

        #region Public Properties

        public string ModifyScript
        {
            get { return this.modifyScript; }
            set
            {
                // Ordinal string equality, so assigning the same text is a no-op and records no
                // backup.
                if (value == this.modifyScript)
                    return;
                Backup();
                this.modifyScript = value;
            }
        }
        public string MeasureScript
        {
            get { return this.measureScript; }
            set
            {
                if (value == this.measureScript)
                    return;
                Backup();
                this.measureScript = value;
            }
        }
        public double? DesiredValue
        {
            get { return this.desiredValue; }
            set
            {
                // Nullable equality: null equals null, and null never equals a number, so clearing
                // a set value does call Backup.
                if (value == this.desiredValue)
                    return;
                Backup();
                this.desiredValue = value;
            }
        }


        #endregion Public Properties

        #region Public Methods

        public override bool Update()
        {
            // The measure script is checked first; either invalid script makes Update return
            // false.
            if (!ParameterScriptHelper.IsMeasureScriptValid(Document, MeasureScript))
                return false;
            if (!ParameterScriptHelper.IsModifyScriptValid(Document, ModifyScript))
                return false;
            return true;
        }

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey; }
        }

        public override IDefinition Clone()
        {
            // Uses the copy constructor, so the clone has the same parent and script values.
            return new ScriptToolProxyDef(this);
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new ScriptToolProxy(context, this);
        }

        #endregion Public Methods

        #region Private Fields

        private string modifyScript;
        private string measureScript;
        private double? desiredValue;

        #endregion Private Fields

        #region Public Fields

        public static double timer;

        #endregion Public Fields
    }
}
