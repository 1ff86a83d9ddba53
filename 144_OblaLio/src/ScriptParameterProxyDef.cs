using System;
using System.Collections.Generic;
using OblaLio.Xml;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable()]
    public class ScriptParameterProxyDef : NamedScriptParameterProxyDef, IScriptParameterProxyDef
    {
        /// <summary>
        /// Constructs a new <see cref="ScriptParameterProxyDef"/>.
        /// Direct use of this constructor is not recommended.
        /// </summary>
        /// <param name="parent">
        /// The parent <see cref="IStoredSelectionDef" />, if any, of this new element definition.
        /// </param>
        public ScriptParameterProxyDef(IStoredSelectionDef parent)
            : base(parent)
        {
        }
        protected ScriptParameterProxyDef(ScriptParameterProxyDef other)
            : base(other)
        {
            value = other.value;
        }
        protected internal ScriptParameterProxyDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        #region IScriptParameterProxyDef Members

        /// <summary>
        /// The value is copied by the copy constructor, and it is persisted with the key "value".
        /// </summary>
        double value;
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public double Value
        {
            get { return value; }
            set
            {
                // Setting the same value does nothing, so no backup is taken. The backup is taken
                // before the field changes, so the old value is what gets saved.
                if (this.value == value)
                    return;
                Backup();
                this.value = value;
            }
        }

        #endregion

        #region IDefinition Members

        /// <summary>
        /// Returns a copy of <c>this</c>.
        /// </summary>
        /// <returns>
        /// A copy of this <see cref="IDefinition"/>.
        /// </returns>
        public override sealed IDefinition Clone()
        {
            return new ScriptParameterProxyDef(this);
        }

        /// <summary>
        /// Creates a <see cref="IScriptParameterProxy"/> evaluation of this definition in
        /// the given context.
        /// </summary>
        /// <param name="context">The context to create the evaluation within</param>
        /// <returns>
        /// An <see cref="IScriptParameterProxy"/> evaluation of this definition in the given context.
        /// </returns>
        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new ScriptParameterProxy(context, this);
        }
        #endregion
        #region ISerializable Members

        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("value", value);

            // The type is recorded so that deserialization uses ScriptParameterProxyDef_v1, whose
            // value field is read back by SetObjectData.
            DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.ScriptParameterProxyDef_v1));
        }
        internal void SetObjectData(OblaLio.Serialization.ScriptParameterProxyDef_v1 data)
        {
            value = data.value;
        }

        #endregion

        #region Synchronization methods

        public static void SynchronizeScriptContext(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, Boolean isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            // We need to assure the values that the parameter proxies hold are synchronized to the values that could've been retrieved by the ScriptContext.
            // This is why we're doing this only if we're reading the document and not at the time the value of the parameter proxy is set for example.
            if (doc == null)
                return;
            if (isLightweight) return;

            // Only proxies whose parent is a named script parameter are pushed. Each value is sent
            // to the current session's scripting context under the parent's name, with an empty
            // second argument.
            foreach (IScriptParameterProxyDef parameter in OblaLio.Collections.Walk.Filter<IScriptParameterProxyDef>(doc.Definitions))
            {
                if (parameter.Parent is INamedScriptParameterDef)
                {
                    var param = parameter.Parent as INamedScriptParameterDef;
                    var ctx = OblaLio.UserInterface.Session.Current.ScriptingContext;
                    ctx.ScriptGroupManager.SetScriptGroupParameter(param.Name, "", parameter.Value, doc);
                }
            }
        }
        #endregion


    }
}
