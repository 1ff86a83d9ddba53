using OblaLio.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Stored part of a document's detail settings: its own copy of the settings, which the
    /// document's annotations use unless an object overrides them.
    /// </summary>
    [Serializable]
    public class DocumentDetailSettingsDef : ObjectDetailSettingsDef, IDocumentDetailSettingsDef, IObjectDetailSettingsDef, IDefinition, ICloneable, ISerializable
    {
        /// <summary>
        /// Keeps a copy of the settings given, so later changes to the caller's object do not alter
        /// this definition; without settings the document starts with the default settings.
        /// </summary>
        public DocumentDetailSettingsDef(IDefinition parent, IUserDetailSettings settings)
            : base(parent)
        {
            this.settings = settings != null ? settings.CreateLocalCopy() : new UserDetailSettings();
        }

        /// <summary>
        /// Copy constructor used by Clone; the settings are copied by value so clones never share
        /// one settings object.
        /// </summary>
        protected DocumentDetailSettingsDef(DocumentDetailSettingsDef other)
            : base(other)
        {
            if (other.settings != null)
                this.settings = other.settings.CreateLocalCopy();
        }

        public new IDocumentDetailSettings GetEvaluation(IEvalContext context)
        {
            return (IDocumentDetailSettings)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new DocumentDetailSettings(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new DocumentDetailSettingsDef(this);
        }

        protected internal DocumentDetailSettingsDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("settings", this.settings);
            DeserializationProxy.SetType(info, typeof(DocumentDetailSettingsDef_v1));
        }

        internal void SetObjectData(DocumentDetailSettingsDef_v1 data)
        {
            this.settings = data.settings;
        }

        /// <summary>
        /// The value is copied into the stored settings, never kept by reference; an unchanged
        /// value records no undo step.
        /// </summary>
        public IUserDetailSettings UserSettings
        {
            get { return this.settings; }
            set
            {
                if (this.settings == null ? value == null : this.settings.Equals(value))
                    return;
                Backup();
                if (value == null)
                {
                    this.settings = null;
                    return;
                }
                if (this.settings == null)
                    this.settings = new UserDetailSettings();
                this.settings.CopyFrom(value);
            }
        }

        private UserDetailSettings settings;
    }
}
