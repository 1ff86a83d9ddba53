/*
 * Represents document detail settings as an occurrence for a given instance, built over an
 * original IDocumentDetailSettings and exposing typed views of the base Original, Master,
 * Definition and Parent.
 */
namespace OblaLio
{
    public class DocumentDetailSettingsOcc : ObjectDetailSettingsOcc, IDocumentDetailSettingsOcc
    {
        public DocumentDetailSettingsOcc(IInstance instance, IDocumentDetailSettings original) : base (instance, original) {}

        public new IDocumentDetailSettings Original { get { return (IDocumentDetailSettings) base.Original; } }

        public new IDocumentDetailSettings Master { get { return (IDocumentDetailSettings) base.Master; } }

        public IMoniker<IDocumentDetailSettings> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDocumentDetailSettings>(sourceContext);
        }

        public IMoniker<IDocumentDetailSettings> Moniker { get { return GetMoniker<IDocumentDetailSettings>(Context); } }

        public new IDocumentDetailSettingsDef Definition { get { return (IDocumentDetailSettingsDef) base.Definition; } }

        /// <summary>
        /// An occurrence's parent is read-only; assigning it throws Occurrence.ErrorNotSupported.
        /// </summary>
        public new IDocumentSettings Parent { get { return (IDocumentSettings) base.Parent; } set { throw Occurrence.ErrorNotSupported; } }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // An occurrence can itself serve as the original of a further occurrence, with this
            // object passed as its source.
            return new DocumentDetailSettingsOcc(instance, this);
        }
        
        /// <summary>
        /// DetailSettings and DemandSettings both return this occurrence, on the typed and the
        /// untyped interface alike.
        /// </summary>
        public new IDocumentDetailSettings DetailSettings { get { return this; } }
        
        IDetailSettings IHasDetailSettings.DetailSettings { get { return this; } }
        
        public new IDocumentDetailSettings DemandSettings { get { return this; } }
    }
}
