/*
 * Builds and evaluates per-document detail settings. Create makes a definition from the parent
 * settings' definition plus user settings, then evaluates it in the parent's evaluation context to
 * produce this object. Typed accessors recast the base Definition and Parent, UserSettings reads
 * and writes through the definition, and CreateOccurrence wraps this object for an instance in
 * DocumentDetailSettingsOcc.
 */
using System.Collections.Generic;
using System.IO;
using OblaLio.Collections;

namespace OblaLio
{
    public class DocumentDetailSettings : ObjectDetailSettings, IDocumentDetailSettings
    {
        public static IDocumentDetailSettings Create(IDocumentSettings parent, IUserDetailSettings settings)
        { 
            // The parent is checked first because both its Definition and its evaluation Context
            // are read below.
            Argument.IsNotNull("parent", (object) parent);
            var def = new DocumentDetailSettingsDef(parent.Definition, settings);
            // The parent must also implement IEvaluation, because its Context is read through a
            // cast; a parent that does not will throw InvalidCastException here.
            return def.GetEvaluation(((IEvaluation) parent).Context);
        }
        
        protected internal DocumentDetailSettings(IEvalContext context, IDocumentDetailSettingsDef def) : base (context, def) {}

        public IMoniker<IDocumentDetailSettings> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDocumentDetailSettings>(sourceContext);
        }

        public IMoniker<IDocumentDetailSettings> Moniker { get { return GetMoniker<IDocumentDetailSettings>(Context); } }

        public new IDocumentDetailSettingsDef Definition { get { return (IDocumentDetailSettingsDef) base.Definition; } }

        public new IDocumentSettings Parent { get { return (IDocumentSettings) base.Parent; } set { base.Parent = value; } }

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }

        public void Update()
        {
            base.Update();
        }

        public override IList<TChild> GetChildren<TChild>()
        {
            return CompoundList<TChild>.Create(base.GetChildren<TChild>());
        }
        
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new DocumentDetailSettingsOcc(instance, this);
        }
        
        /// <summary>
        /// The value is held on Definition, so setting it here changes what Definition.UserSettings
        /// returns.
        /// </summary>
        public override IUserDetailSettings UserSettings
        {
            get { return this.Definition.UserSettings; }
            set { this.Definition.UserSettings = value; }
        }
        
        /// <summary>
        /// Both the document-specific and the generic detail-settings interfaces resolve
        /// DetailSettings and DemandSettings to this object itself.
        /// </summary>
        IDocumentDetailSettings IHasDocumentDetailSettings.DetailSettings { get { return this; } }
        
        IDocumentDetailSettings IHasDocumentDetailSettings.DemandSettings { get { return this; } }
        
        IDocumentDetailSettings IHasDetailSettings<IDocumentDetailSettings>.DetailSettings { get { return this; } }
        
        IDocumentDetailSettings IHasDetailSettings<IDocumentDetailSettings>.DemandSettings { get { return this; } }
        
        protected override StringFormat StringFormat
        {
            get
            {
                StringFormat format = base.StringFormat;
                // UserSettings is added to the formatted text only when it is set, so a null value
                // leaves the base format as it is.
                if (this.UserSettings != null) format.AddProperty<IUserDetailSettings>("UserSettings", this.UserSettings);
                return format;
            }
        }
    }
}
