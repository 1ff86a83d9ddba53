/*
 * Identifies an implicit datum axis by the moniker of the evaluation it is derived from, so the
 * axis can be found again in any context. Resolution first resolves that inner moniker, then
 * checks the result with ImplicitDatumAxis.IsValidFor and obtains the axis through
 * ImplicitDatumAxis.Create. Equality, hashing, resolvability and inter-document details all go to
 * the inner moniker.
 */
using System;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Moniker for ImplicitDatumAxis objects.
    /// </summary>
    [Serializable, XmlType("ImplicitDatumAxisMoniker")]
    internal class ImplicitDatumAxisMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Moniker of the source evaluation; it is set once and can't be null when the public
        /// constructor is used.
        /// </summary>
        readonly IMoniker<IEvaluation> faceMoniker;

        private ImplicitDatumAxisMoniker()
        {
        }

        /// <summary>
        /// Initializes an instance of an <see cref="ImplicitDatumAxisMoniker{TEvaluation}"/> class.
        /// </summary>
        public ImplicitDatumAxisMoniker(IMoniker<IEvaluation> faceMoniker)
        {
            Argument.IsNotNull("faceMoniker", faceMoniker);
            this.faceMoniker = faceMoniker;
        }

        /// <summary>
        /// Monikers are equal only when they have the same TEvaluation argument and equal inner
        /// monikers, so typed variants of one axis never compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            ImplicitDatumAxisMoniker<TEvaluation> other = obj as ImplicitDatumAxisMoniker<TEvaluation>;
            if (other == null)
                return false;

            return other.faceMoniker.Equals(faceMoniker);
        }

        public override int GetHashCode()
        {
            return faceMoniker.GetHashCode();
        }

        /// <summary>
        /// Returns null when the source no longer resolves or can no longer carry an axis;
        /// otherwise Create returns the shared axis, mapped to an occurrence when needed.
        /// </summary>
        public override IEvaluation Resolve(IEvalContext context)
        {
            IEvaluation face = faceMoniker.Resolve(context);
            if (face == null)
                return null;

            if (!ImplicitDatumAxis.IsValidFor(face))
                return null; 

            return ImplicitDatumAxis.Create(face);
        }

        /// <summary>
        /// Compares against the evaluation's own moniker, so any axis whose moniker wraps an equal
        /// source moniker and type argument matches.
        /// </summary>
        public override bool ResolvesTo(IEvaluation eval)
        {
            return this.Equals(eval.Moniker);
        }

        /// <summary>
        /// Only surviving faces with axis geometry or a composite relationship produce axes.
        /// Survivors that are not faces are dropped, which is stricter than Resolve.
        /// </summary>
        public override System.Collections.Generic.ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            LazyList<IEvaluation> evals = new LazyList<IEvaluation>();
            foreach (IEvaluation evaluation in faceMoniker.ResolveSurvivors(context))
            {
                INominalFace face = evaluation as INominalFace;
                if (face != null)
                {
                    if (face.ModelerFace.GetGeometry<IHasAxisGeometry>() != null || CompositeRelationshipHelper.FindFaceRelationship(face) != null)
                    {
                        evals.Add(ImplicitDatumAxis.Create(face));
                    }
                }
            }
            return evals.List;
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return faceMoniker.IsResolvable(doc, def);
        }

        protected override sealed bool HasInterDocRelationshipCore
        {
            get { return faceMoniker != null && faceMoniker.HasInterDocRelationship; }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get { return faceMoniker.InterDocRelationship; }
        }

        /// <summary>
        /// Conversion keeps the same inner moniker and changes only the type argument.
        /// </summary>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new ImplicitDatumAxisMoniker<TOtherEvaluation>(faceMoniker);
        }

        public sealed override bool IsCanonical
        {
            get { return true; }
        }

        public override string ToString()
        {
            return "DatumAxisMoniker: faceMoniker {" + faceMoniker + "}";
        }
    }
}
