/*
 * Records a datum line as the moniker of its owning part plus the line and axis type, so it can be
 * serialized and later turned back into an ImplicitDatumLine. Resolve first resolves the part
 * moniker in the given context. When that succeeds, it builds a new datum line over the result.
 * Resolvability and inter-document links are taken from the part moniker, and equality compares
 * all three stored values.
 */
#region Using statements

using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using System.Xml.Serialization;

#endregion

namespace OblaLio
{
    /// <summary>
    /// This Moniker type ought to be able to resolve the "correct" datum as seen by a console user.
    /// </summary>
    [Serializable, XmlType("ImplicitDatumLineMoniker")]
    internal class ImplicitDatumLineMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Parameterless constructor for serialization; it leaves all fields at their defaults.
        /// </summary>
        private ImplicitDatumLineMoniker()
        {
        }

        public ImplicitDatumLineMoniker(IMoniker<IEvaluation> partMoniker, ILine line, AxisType axisType)
        {
            Argument.IsNotNull("faceMoniker", partMoniker);
            this.partMoniker = partMoniker;
            this.Line = line;
            this.AxisType = axisType;
        }

        /// <summary>
        /// The as cast requires the same closed generic type, so monikers with identical data but a
        /// different TEvaluation are not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            ImplicitDatumLineMoniker<TEvaluation> dlm =
                obj as ImplicitDatumLineMoniker<TEvaluation>;
            if (dlm == null)
            {
                return false;
            }
            return (dlm.partMoniker.Equals(this.partMoniker) && this.Line.Equals(dlm.Line) && this.AxisType == dlm.AxisType);
        }

        /// <summary>
        /// Hashing only the part moniker keeps equal monikers on equal hashes, since Equals also
        /// requires equal part monikers. Datums of one part that differ only in line or axis share
        /// a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.partMoniker.GetHashCode();
        }

        /// <summary>
        /// Returns null when the part does not resolve in this context; otherwise each call yields
        /// a new ImplicitDatumLine instance.
        /// </summary>
        public override IEvaluation Resolve(IEvalContext context)
        {
            IEvaluation partEval = partMoniker.Resolve(context);
            if (partEval == null)
            {
                return null;
            }

            return new ImplicitDatumLine(partEval, this.Line, this.AxisType);
        }

        /// <summary>
        /// An evaluation matches when its own Moniker equals this one under Equals above.
        /// </summary>
        public override bool ResolvesTo(IEvaluation eval)
        {
            return this.Equals(eval.Moniker);
        }

        /// <summary>
        /// No survivors are reported; the list is empty.
        /// </summary>
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            return new List<IEvaluation>();
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return partMoniker.IsResolvable(doc, def);
        }

        /// <summary>
        /// Guarded against a null part moniker, which the parameterless constructor leaves in
        /// place.
        /// </summary>
        protected sealed override bool HasInterDocRelationshipCore
        {
            get { return this.partMoniker != null && this.partMoniker.HasInterDocRelationship; }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get { return this.partMoniker.InterDocRelationship; }
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // The converted moniker receives the part moniker together with the line and axis type.
            return new ImplicitDatumLineMoniker<TOtherEvaluation>(this.partMoniker, this.Line, this.AxisType);
        }

        public sealed override bool IsCanonical
        {
            get { return true; }
        }

        public override string ToString()
        {
            return "DatumLineMoniker: partMoniker {" + this.partMoniker + ", " + this.Line + ", " + this.AxisType + " }";
        }

        private readonly IMoniker<IEvaluation> partMoniker;

        private readonly ILine Line;

        private readonly AxisType AxisType;
    }

    
}
