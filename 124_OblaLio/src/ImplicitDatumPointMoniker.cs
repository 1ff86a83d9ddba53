/*
 * Records a datum point as the moniker of its owning part plus the point, so it can be serialized
 * and turned back into an ImplicitDatumPoint. Resolve resolves the part moniker in the context
 * and, if that yields an evaluation, builds a new datum point over it. Resolvability and
 * inter-document relationships come from the part moniker. Equality compares the part moniker and
 * the point.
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
    internal class ImplicitDatumPointMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Parameterless constructor for serialization, leaving the part moniker null and the point
        /// at its default value.
        /// </summary>
        private ImplicitDatumPointMoniker()
        {
        }

        public ImplicitDatumPointMoniker(IMoniker<IEvaluation> partMoniker, Point3D point)
        {
            Argument.IsNotNull("faceMoniker", partMoniker);
            this.partMoniker = partMoniker;
            this.Point = point;
        }

        /// <summary>
        /// Requires the same closed generic type; a moniker of another TEvaluation with the same
        /// part and point is not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            ImplicitDatumPointMoniker<TEvaluation> dlm =
                obj as ImplicitDatumPointMoniker<TEvaluation>;
            if (dlm == null)
            {
                return false;
            }
            return (dlm.partMoniker.Equals(this.partMoniker) && this.Point.Equals(dlm.Point));
        }

        /// <summary>
        /// Hash uses only the part moniker, which stays consistent with Equals because equal
        /// monikers share an equal part moniker. All points of one part therefore land on one hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.partMoniker.GetHashCode();
        }

        /// <summary>
        /// Null when the part does not resolve; otherwise a new ImplicitDatumPoint per call.
        /// </summary>
        public override IEvaluation Resolve(IEvalContext context)
        {
            IEvaluation partEval = this.partMoniker.Resolve(context);
            if (partEval == null)
            {
                return null;
            }

            return new ImplicitDatumPoint(partEval, this.Point);
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            return this.Equals(eval.Moniker);
        }

        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            return new List<IEvaluation>();
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return this.partMoniker.IsResolvable(doc, def);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            // Guarded against a null part moniker, which the parameterless constructor leaves in
            // place.
            get { return this.partMoniker != null && this.partMoniker.HasInterDocRelationship; }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get { return this.partMoniker.InterDocRelationship; }
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Converts to this moniker class with the other evaluation type, keeping the point.
            return new ImplicitDatumPointMoniker<TOtherEvaluation>(this.partMoniker, this.Point);
        }

        public sealed override bool IsCanonical
        {
            get { return true; }
        }

        public override string ToString()
        {
            return "DatumLineMoniker: partMoniker {" + this.partMoniker + ", " + this.Point + " }";
        }

        private readonly IMoniker<IEvaluation> partMoniker;

        private readonly Point3D Point;
    }

    
}
