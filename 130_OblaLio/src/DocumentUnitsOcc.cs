/*
 * Presents a document-units evaluation as seen through an instance. It wraps an original
 * evaluation and casts the base occurrence's original, master, definition and parent to their
 * document-units types. Monikers are built against a supplied context or its own context. Its
 * Parent is read-only here because the setter always throws. CreateOccurrence wraps this
 * occurrence in turn, so occurrences can be nested.
 */
namespace OblaLio
{
    public class DocumentUnitsOcc : ObjectUnitsOcc, IDocumentUnitsOcc
    {
        public DocumentUnitsOcc(IInstance instance, IDocumentUnits original)
            : base(instance, original)
        {
        }

        public IDocumentUnits Original
        {
            get { return (IDocumentUnits)base.Original; }
        }

        public IDocumentUnits Master
        {
            get { return (IDocumentUnits)base.Master; }
        }

        public IMoniker<IDocumentUnits> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IDocumentUnits>(sourceContext);
        }

        public IMoniker<IDocumentUnits> Moniker
        {
            get { return this.GetMoniker<IDocumentUnits>(Context); }
        }

        public IDocumentUnitsDef Definition
        {
            get { return (IDocumentUnitsDef)base.Definition; }
        }

        public IDocumentSettings Parent
        {
            get { return (IDocumentSettings)base.Parent; }
            set { throw Occurrence.ErrorNotSupported; }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new DocumentUnitsOcc(instance, this);
        }

        /// <summary>
        /// Both eval accessors return the occurrence itself, not its original.
        /// </summary>
        public IDocumentUnits GetUnitsEval
        {
            get { return this; }
        }

        public IDocumentUnits DemandUnitsEval
        {
            get { return this; }
        }
    }
}
