/*
 * Identifies an implicit reference table by pairing a moniker for its parent evaluation with a
 * moniker for its original table. Resolving one resolves the parent, requires it to be an
 * IImplicitReferenceTableParent, resolves the table, then asks the parent for the matching
 * implicit table; any failed step yields null. TableLocalData holds an evaluated annotation frame
 * together with a TableGrid built from a given grid and an evaluation provider for a table
 * moniker.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;

namespace OblaLio
{
    [Serializable]
    public class ImplicitReferenceTableMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Monikers are compared by Equals, so equal but distinct instances identify the same
        /// table.
        /// </summary>
        private IMoniker<IEvaluation> evaluationMoniker;
        private IMoniker<ITable> originalTableMoniker;
        public ImplicitReferenceTableMoniker(IMoniker<IEvaluation> evaluationMoniker, IMoniker<ITable> originalTableMoniker)
        {
            this.evaluationMoniker = evaluationMoniker;
            this.originalTableMoniker = originalTableMoniker;
        }

        protected ImplicitReferenceTableMoniker()
        {

        }
        /// <summary>
        /// Two monikers are equal only when both their parent monikers and their table monikers are
        /// equal; any other object type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            ImplicitReferenceTableMoniker<TEvaluation> other = obj as ImplicitReferenceTableMoniker<TEvaluation>;
            if (other is null)
                return false;
            return evaluationMoniker.Equals(other.evaluationMoniker) && originalTableMoniker.Equals(other.originalTableMoniker);
        }
        public override int GetHashCode()
        {
            // XOR of the two member hashes, so monikers that are equal by Equals also share a hash
            // code.
            return evaluationMoniker.GetHashCode() ^ originalTableMoniker.GetHashCode();
        }

        public override IEvaluation Resolve(IEvalContext context)
        {
            // A parent that resolves to null or to an evaluation that cannot own implicit tables
            // ends resolution with null.
            IImplicitReferenceTableParent evaluation = evaluationMoniker.Resolve(context) as IImplicitReferenceTableParent;
            if (evaluation is null)
                return null;
            ITable originalTable = originalTableMoniker.Resolve(context);
            if (originalTable is null)
                return null;
            return (evaluation.TryGetImplicitReferenceTable(originalTable, out IImplicitReferenceTable eval)) ? eval : null;
        }
       
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            IEvaluation evaluation = Resolve(context);
            // Yields zero or one survivor, depending on whether Resolve found the table.
            return (evaluation is null) ? EmptyCollection<IEvaluation>.Default : new IEvaluation[] { evaluation };
        }
        public override bool ResolvesTo(IEvaluation eval)
        {
            IImplicitReferenceTable implRefTable = eval as IImplicitReferenceTable;
            if (implRefTable is null)
                return false;
            // Matches by Equals on the parent's moniker and the original table's moniker, so an
            // equal but distinct moniker instance also matches.
            return (object.Equals(((IHasMoniker<IEvaluation>)implRefTable.Parent).Moniker, evaluationMoniker) && object.Equals(implRefTable.OriginalTable.Moniker, originalTableMoniker));
        }

        /// <summary>
        /// Only the parent moniker is checked; the table moniker plays no part here.
        /// </summary>
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return evaluationMoniker.IsResolvable(doc, def);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            // A null parent moniker reports no inter-document relationship instead of throwing.
            get { return evaluationMoniker != null && evaluationMoniker.HasInterDocRelationship; }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            // The relationship is taken from the parent moniker alone.
            get { return evaluationMoniker.InterDocRelationship; }
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Reuses both member monikers under the new type argument.
            return new ImplicitReferenceTableMoniker<TOtherEvaluation>(this.evaluationMoniker, this.originalTableMoniker);
        }
    }
    [Serializable]
    public struct TableLocalData : ITableLocalData, IEquatable<ITableLocalData>
    {
        IEvaluatedAnnotationFrame evaluatedFrame;
        public IEvaluatedAnnotationFrame EvaluatedFrame { get { return evaluatedFrame; } }

        TableGrid grid;
        public ITableGrid Grid { get { return grid; } }
        public TableLocalData(IEvaluatedAnnotationFrame evaluatedFrame, ITableGrid grid, IDefinition parent, IMoniker<ITable> tableMoniker)
        {
            this.evaluatedFrame = evaluatedFrame;
            // The given grid must be a TableGrid, or the cast throws InvalidCastException; the
            // provider is created from the parent definition and the table moniker.
            this.grid = new TableGrid((TableGrid)grid, EvaluationProviderFactory.CreateProvider<ITable>(parent, tableMoniker));
        }

        public bool Equals(ITableLocalData other)
        {
            // Equality compares only the evaluated frames, so values with different grids can
            // still be equal.
            return evaluatedFrame.Equals(other.EvaluatedFrame);
        }
    }
}
