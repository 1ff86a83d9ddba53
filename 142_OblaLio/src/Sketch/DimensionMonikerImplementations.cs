/*
 * Two serializable monikers that record how to find a datum section sketch, and one of its section
 * curves, again during a later evaluation. The sketch moniker stores monikers of a body, a datum
 * and a chain of instances below the datum. Resolving it walks that chain one context at a time,
 * finds the body in the last context and asks DatumSectionSketch.DemandMasterSketch for the
 * sketch. The curve moniker stores a sketch moniker, a face moniker and two indices. It resolves
 * the sketch first, then the face in the context of the sketch's last path instance, then asks the
 * sketch for the matching curve. Both report no survivors and take their cross-document
 * relationship from one stored moniker.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Sketch
{
    ///<summary>
    /// A moniker for a section curve.
    ///</summary>
    [AllowInStoredSelection(false)]
    [System.Serializable]
    internal class DatumSectionCurveMoniker<TEvaluation> :
        Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Leaves every field null or zero.
        /// </summary>
        protected DatumSectionCurveMoniker()
        {
            // Used in deserialization
        }

        ///<summary>
        /// A moniker for a section curve.
        ///</summary>
        public DatumSectionCurveMoniker(IMoniker<IDatumSectionSketch> sketchMoniker, FaceAndIndex index)
        {
            // index.Face is dereferenced, so it must be non-null; its Track and Fragment become
            // the segment and fragment indices.
            faceMoniker = index.Face.Moniker;
            this.sketchMoniker = sketchMoniker;
            segmentIndex = index.Track;
            fragmentIndex = index.Fragment;
        }

        ///<summary>
        /// A moniker for a section curve.
        ///</summary>
        protected DatumSectionCurveMoniker(IMoniker<IDatumSectionSketch> sketchMoniker, IMoniker<INominalFace> faceMoniker, int segmentIndex, int fragmentIndex)
        {
            this.sketchMoniker = sketchMoniker;
            this.faceMoniker = faceMoniker;
            this.segmentIndex = segmentIndex;
            this.fragmentIndex = fragmentIndex;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // The indices are not printed, so monikers for different fragments of one face give
            // the same text.
            return "DatumSectionCurveMoniker: " + "sketchMoniker {" + sketchMoniker + "}, " + "faceMoniker {" + faceMoniker + "}";
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            DatumSectionCurveMoniker<TEvaluation> other = obj as DatumSectionCurveMoniker<TEvaluation>;
            if (other is null)
                return false;

            // All four fields must match, the same four that GetHashCode combines, so equal
            // monikers hash alike.
            return
                other.sketchMoniker.Equals(sketchMoniker) &&
                other.faceMoniker.Equals(faceMoniker) &&
                fragmentIndex == other.fragmentIndex &&
                segmentIndex == other.segmentIndex;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // XOR ignores which index is which, e.g. segment 1 with fragment 2 and segment 2 with
            // fragment 1 hash the same; Equals still tells them apart.
            return sketchMoniker.GetHashCode() ^ faceMoniker.GetHashCode() ^ fragmentIndex ^ segmentIndex;
        }

        /// <inheritdoc />
        public override IEvaluation Resolve(IEvalContext context)
        {
            // A result that is not a DatumSectionSketch counts as unresolved.
            DatumSectionSketch sectionSketch = sketchMoniker.Resolve(context) as DatumSectionSketch;
            if (sectionSketch == null)
                return null;

            IEvalContext parentContext;
            IList<IInstance> parentPathBelowDatum = sectionSketch.PathBelowDatum;

            // The face is looked up in the document of the last instance below the datum; with an
            // empty path the given context is used.
            parentContext = !parentPathBelowDatum.Any() ? context : parentPathBelowDatum.Last().Source.Context;

            INominalFace face = faceMoniker.Resolve(parentContext);
            if (face == null)
                return null;

            return sectionSketch.GetSectionCurveForFace(new FaceAndIndex(face, segmentIndex, fragmentIndex));
        }

        /// <inheritdoc />
        public override bool ResolvesTo(IEvaluation eval)
        {
            // Matching compares monikers, so an evaluation whose Moniker is of another kind never
            // matches.
            return Equals(eval.Moniker);
        }

        /// <inheritdoc />
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            return EmptyCollection<IEvaluation>.Default;
        }

        /// <inheritdoc />
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            // The cheaper sketch check runs first; only if it passes is a full Resolve done in the
            // document's context.
            if (!sketchMoniker.IsDirectlyResolvable(doc, def))
                return false;

            IEvalContext context = DocManager.Instance.GetContext(doc);
            return Resolve(context) != null;
        }

        /// <inheritdoc />
        protected sealed override bool HasInterDocRelationshipCore
        {
            get
            {
                // Cross-document status comes from the sketch moniker alone, since the face is
                // resolved relative to the sketch.
                return sketchMoniker != null && sketchMoniker.HasInterDocRelationship;
            }
        }

        /// <inheritdoc />
        public sealed override InterDocRelationship InterDocRelationship
        {
            get
            {
                return sketchMoniker.InterDocRelationship;
            }
        }

        /// <inheritdoc />
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Passes the same four values to a moniker of another evaluation type.
            return new DatumSectionCurveMoniker<TOtherEvaluation>(sketchMoniker, faceMoniker, segmentIndex, fragmentIndex);
        }

        private readonly IMoniker<IDatumSectionSketch> sketchMoniker;
        private readonly IMoniker<INominalFace> faceMoniker;
        private readonly int segmentIndex;
        private readonly int fragmentIndex;
    }

    ///<summary>
    /// A moniker for a section sketch
    ///</summary>
    [AllowInStoredSelection(false)]
    [System.Serializable]
    internal class DatumSectionSketchMoniker<TEvaluation> :
        Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        protected DatumSectionSketchMoniker()
        {
            // Used in deserialization
        }

        ///<summary>
        /// A moniker for a section sketch.
        ///</summary>
        public DatumSectionSketchMoniker(IMoniker<INominalBody> bodyMoniker, DatumSectionSketch sketch)
        {
            // With a null sketch only the body is stored, and datumMoniker and pathBelowDatum stay
            // null.
            this.bodyMoniker = bodyMoniker;
            if (sketch != null)
            {
                datumMoniker = sketch.Datum.Moniker;
                // The path is kept as monikers in the same order, so Resolve can walk it step by
                // step.
                pathBelowDatum = new List<IMoniker<IInstance>>();
                foreach (IInstance instance in sketch.PathBelowDatum)
                    pathBelowDatum.Add(instance.Moniker);
            }
        }

        ///<summary>
        /// A moniker for a section sketch.
        ///</summary>
        public DatumSectionSketchMoniker(IMoniker<INominalBody> bodyMoniker, IMoniker<IDatum> datumMoniker, IList<IMoniker<IInstance>> pathBelowDatum)
        {
            this.bodyMoniker = bodyMoniker;
            this.datumMoniker = datumMoniker;
            this.pathBelowDatum = pathBelowDatum;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return "ImplicitPlaneMoniker: " + "partMoniker {" + bodyMoniker + "}, " + "datum:" + datumMoniker + "}";
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            DatumSectionSketchMoniker<TEvaluation> other = obj as DatumSectionSketchMoniker<TEvaluation>;
            if (other is null)
                return false;

            // Path elements are compared position by position, so the same instances in another
            // order are unequal.
            if (!(other.bodyMoniker.Equals(bodyMoniker) && other.datumMoniker.Equals(datumMoniker)))
                return false;

            if (pathBelowDatum.Count != other.pathBelowDatum.Count)
                return false;

            int i = 0;
            foreach (IMoniker<IInstance> moniker in pathBelowDatum)
            {
                if (!moniker.Equals(other.pathBelowDatum[i++]))
                    return false;
            }

            return true;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            int hash = bodyMoniker.GetHashCode() ^ datumMoniker.GetHashCode();
            // Path order does not change the hash, which stays consistent with Equals because
            // equal paths contain the same monikers.
            foreach (IMoniker<IInstance> moniker in pathBelowDatum)
                hash ^= moniker.GetHashCode();

            return hash;
        }

        /// <inheritdoc />
        public override IEvaluation Resolve(IEvalContext context)
        {
            // The datum resolves in the starting context, before any path step.
            IDatum datum = datumMoniker.Resolve(context);
            if (datum is null)
                return null;

            var path = new List<IInstance>();
            IEvalContext childContext = context;
            // Each instance resolves in the context reached so far, and its source's context
            // becomes the next one. E.g. for path [A, B], A resolves in context, B in A's source
            // context and the body in B's source context. Any missing step yields null.
            foreach (IMoniker<IInstance> moniker in pathBelowDatum)
            {
                if (childContext is null)
                    return null;
                IInstance resolvedInstance = moniker.Resolve(childContext);
                if (resolvedInstance is null)
                    return null;

                childContext = resolvedInstance.Source?.Context;

                path.Add(resolvedInstance);
            }

            // The body lives in the document reached at the end of the path.
            if (childContext is null)
                return null;
            INominalBody body = bodyMoniker.Resolve(childContext);
            if (body is null)
                return null;

            // The resolved datum, body and instance path are handed to DemandMasterSketch.
            return DatumSectionSketch.DemandMasterSketch(body, datum, path);
        }

        /// <inheritdoc />
        public override bool ResolvesTo(IEvaluation eval)
        {
            DatumSectionSketch section = eval as DatumSectionSketch;
            if (section is null)
                return false;

            // Only the datum and body monikers are compared here; unlike Equals, the instance path
            // is not checked.
            return section.Datum.Moniker.Equals(datumMoniker) && section.Body.Moniker.Equals(bodyMoniker);
        }

        /// <inheritdoc />
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            return EmptyCollection<IEvaluation>.Default;
        }

        /// <inheritdoc />
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            // Each part is tested with IsResolvable, not IsDirectlyResolvable.
            if (!datumMoniker.IsResolvable(doc, def))
                return false;

            IDocument currentDoc = doc;
            if (pathBelowDatum.Any())
            {
                foreach (IMoniker<IInstance> moniker in pathBelowDatum)
                {
                    // When an instance is not resolvable in the current document, each related
                    // document is tried in turn. The first one where it resolves becomes the
                    // current document for the next step.
                    if (!moniker.IsResolvable(currentDoc, def))
                    {
                        ICollection<DocumentRelationship> rels = currentDoc.Relationships;
                        bool found = false;
                        foreach (DocumentRelationship rel in rels)
                        {
                            currentDoc = rel.Target;
                            if (moniker.IsResolvable(currentDoc, def))
                            {
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            return false;
                        }
                    }
                }
            }

            // The body is checked in the document reached at the end of the path walk.
            if (!bodyMoniker.IsResolvable(currentDoc, def))
                return false;

            return true;
        }

        /// <inheritdoc />
        protected sealed override bool HasInterDocRelationshipCore
        {
            get
            {
                // Cross-document status comes from the body moniker alone.
                return bodyMoniker != null && bodyMoniker.HasInterDocRelationship;
            }
        }

        /// <inheritdoc />
        public sealed override InterDocRelationship InterDocRelationship
        {
            get
            {
                return bodyMoniker.InterDocRelationship;
            }
        }

        /// <inheritdoc />
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // The new moniker shares the same path list rather than a copy.
            return new DatumSectionSketchMoniker<TOtherEvaluation>(bodyMoniker, datumMoniker, pathBelowDatum);
        }

        private readonly IMoniker<INominalBody> bodyMoniker;
        private IMoniker<IDatum> datumMoniker;
        private readonly IList<IMoniker<IInstance>> pathBelowDatum;
    }
}
