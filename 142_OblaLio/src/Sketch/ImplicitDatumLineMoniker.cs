using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Moniker for resolving an implicit axis line from a part.
    /// Given the part moniker, the line is resolved together with its axis type.
    /// </summary>
    [Serializable]
    [XmlType("ImplicitDatumLineMoniker")]
    internal class ImplicitDatumLineMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        #region IMoniker Members
        readonly IMoniker<IEvaluation> partMoniker;

        readonly ILine Line;

        readonly AxisType AxisType;

        /// <summary>
        /// Parameterless constructor for serialization; it leaves every field unset.
        /// </summary>
        private ImplicitDatumLineMoniker()
        {
        }
        /// <summary>
        /// Creates a new implicit datum line moniker.
        /// </summary>
        /// <param name="partMoniker">The part moniker</param>
        /// <param name="line">The line evaluation</param>
        /// <param name="axisType">datum line axis</param>
        public ImplicitDatumLineMoniker(IMoniker<IEvaluation> partMoniker, ILine line, AxisType axisType)
        {

            // The part moniker is required because Equals, GetHashCode and Resolve all dereference
            // it.
            Argument.IsNotNull("faceMoniker", partMoniker);
            this.partMoniker = partMoniker;
            Line = line;
            AxisType = axisType;
        }


        /// <summary>
        /// Determine if two monikers are equal.
        /// </summary>
        /// <param name="obj">Object to compare too</param>
        /// <returns>True if equal.</returns>
        public override bool Equals(object obj)
        {
            ImplicitDatumLineMoniker<TEvaluation> other = obj as ImplicitDatumLineMoniker<TEvaluation>;
            if (other == null)
                return false;
            // Equality needs the same part moniker, an equal line and the same axis type; the part
            // moniker comparison is delegated to that moniker's own Equals.
            return other.partMoniker.Equals(partMoniker) && Line.Equals(other.Line) && AxisType== other.AxisType;
        }

        /// <summary>
        /// Get a hashcode for the moniker.
        /// </summary>
        /// <returns>The hashcode for the object.</returns>
        public override int GetHashCode()
        {
            // Only the part moniker feeds the hash, so monikers for different lines or axes on one
            // part share a hash code and are told apart by Equals alone.
            return partMoniker.GetHashCode();
        }

        /// <summary>
        /// Resolves the moniker by resolving the part and returning the implicit datum line.
        /// </summary>
        public override IEvaluation Resolve(IEvalContext context)
        {
            IEvaluation partEval = partMoniker.Resolve(context);
            // A part that does not resolve in this context yields null, so callers must handle a
            // missing line; otherwise a fresh ImplicitDatumLine is built each call from the stored
            // line and axis.
            return partEval == null ? null : new ImplicitDatumLine(partEval, Line, AxisType);
        }

        /// <summary>
        /// Determine if this moniker can resolve to <paramref name="eval"/>.
        /// </summary>
        /// <param name="eval">The <see cref="IEvaluation"/> to test</param>
        /// <returns>True if this moniker can resolve to <paramref name="eval"/></returns>
        public override bool ResolvesTo(IEvaluation eval)
        {
            // The cast assumes every evaluation passed in carries a moniker; an evaluation that is
            // not IHasMoniker throws InvalidCastException rather than returning false.
            return Equals(((IHasMoniker<IEvaluation>)eval).Moniker);
        }

        /// <summary>
        /// Resolves the survivors of this moniker.
        /// </summary>
        /// <param name="context">The evaluation context</param>
        /// <returns>Always returns an empty collection</returns>
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            // An implicit line has no survivors to track, so a new empty list is returned on every
            // call.
            return new List<IEvaluation>();
        }

        /// <summary>
        /// Determine if the line is resolvable on its own.
        /// </summary>
        /// <param name="doc">The IDocument</param>
        /// <param name="def">The IDefinition</param>
        /// <returns>True if the part moniker is resolvable</returns>
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return partMoniker.IsResolvable(doc, def);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            // The null check lets this property run even when partMoniker is unset, as after the
            // parameterless constructor.
            get { return partMoniker != null && partMoniker.HasInterDocRelationship; }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get { return partMoniker.InterDocRelationship; }
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // The same part moniker, line and axis carry over, so only the evaluation type
            // parameter changes.
            return new ImplicitDatumLineMoniker<TOtherEvaluation>(partMoniker, Line, AxisType);
        }

        #endregion

        #region IMoniker

        /// <summary>
        /// Determine if the Moniker will resolve exactly first time, every time.
        /// </summary>
        /// <returns>Always true</returns>
        public sealed override bool IsCanonical
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns a textual description of the moniker.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "DatumLineMoniker: partMoniker {" + partMoniker + ", " + Line + ", "  + AxisType+ " }";
        }



        #endregion
    }
}
