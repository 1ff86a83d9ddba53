using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// The stored caption of one subject definition: its name, description and caption type. Captions
    /// are children of the document's presentation.
    /// </summary>
    [Serializable]
    public class CaptionDef : WrapperDef, ICaptionDef, ISerializable
    {
        private sealed class GlobalUpdateStateTracker : DefinitionGlobalUpdateStateTracker<ICaptionDef>
        {
            private GlobalUpdateStateTracker()
            { }

            public static GlobalUpdateStateTracker Instance
            {
                get { return Singleton<GlobalUpdateStateTracker>.Instance; }
            }
        }

        private string name;
        private string description;
        private ExtensibleEnum<CaptionType> type;

        public CaptionDef(IPresentationDef parent, IDefinition subject, string name)
            : this(parent, subject, name, CaptionType.Normal)
        {
        }

        public CaptionDef(IPresentationDef parent, IDefinition subject, string name, CaptionType type)
            : base(parent, subject)
        {
            this.name = name;
            this.type = type;
        }

        protected CaptionDef(CaptionDef other)
            : base(other)
        {
            name = other.name;
            description = other.description;
            type = other.type;
        }

        /// <summary>
        /// Changes whenever a caption is added, changed or removed in any document.
        /// </summary>
        public static DefinitionGlobalUpdateState GlobalUpdateState
        {
            get { return GlobalUpdateStateTracker.Instance.UpdateState; }
        }

        public new ICaption GetEvaluation(IEvalContext context)
        {
            return (ICaption)base.GetEvaluation(context);
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new Caption(context, this);
        }

        public override IDefinition Clone()
        {
            return new CaptionDef(this);
        }

        public IPresentationDef Parent
        {
            get { return (IPresentationDef)IDefinition.Parent; }
        }

        public string Name
        {
            get { return name; }
            set
            {
                if (value == name)
                    return;
                Backup();
                name = value;
            }
        }

        public string Description
        {
            get { return description; }
            set
            {
                if (value == description)
                    return;
                Backup();
                description = value;
            }
        }

        public void GetNameAndDescription(out string name, out string description)
        {
            name = this.name;
            description = this.description;
        }

        public CaptionType Type
        {
            get { return (CaptionType)type; }
            set
            {
                if (value == (CaptionType)type)
                    return;
                Backup();
                type = value;
            }
        }

        public bool IsMutable
        {
            get { return Type == CaptionType.Mutable; }
        }

        public bool IsNormal
        {
            get { return Type == CaptionType.Normal; }
        }

        protected internal override void Added(IDocument doc)
        {
            base.Added(doc);
            GlobalUpdateStateTracker.Instance.OnAdded(doc);
        }

        protected internal override void DeleteUnmanagedData()
        {
            // The document is read before the base call, which clears it.
            IDocument previousDocument = Document;
            base.DeleteUnmanagedData();
            GlobalUpdateStateTracker.Instance.OnDeleteUnmanagedData(previousDocument);
        }

        protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc)
        {
            base.DocumentChanged(oldDoc, newDoc);
            GlobalUpdateStateTracker.Instance.OnDocumentChanged(oldDoc, newDoc);
        }

        protected override void BackedUp()
        {
            base.BackedUp();
            GlobalUpdateStateTracker.Instance.OnModified(Document);
        }

        #region Serialization

        protected internal CaptionDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("name", name);
            info.AddValue("description", description);
            info.AddValue("type", type);
            DeserializationProxy.SetType(info, typeof(CaptionDef_v1));
        }

        internal void SetObjectData(CaptionDef_v1 data)
        {
            name = data.name;
            description = data.description;
            type = data.type;
        }

        #endregion
    }
}
