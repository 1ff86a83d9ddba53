/*
 * Represents one instance's view of a generated part. Each query that takes a nominal body, face
 * or edge casts it to its occurrence type and asks the original part using that occurrence's
 * Original. It then maps the answer back through the inherited GetOccurrence or GetOccurrences, so
 * callers stay in this instance's frame. Placing the part again yields a further GeneratedPartOcc
 * whose original is this one.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public class GeneratedPartOcc : Occurrence, IGeneratedPartOcc
    {
        public GeneratedPartOcc(IInstance instance, IGeneratedPart original)
            : base(instance, original)
        { }

        public new IGeneratedPart Original => (IGeneratedPart) base.Original;

        public new IGeneratedPart Master => (IGeneratedPart) base.Master;

        public IMoniker<IGeneratedPart> GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IGeneratedPart>(sourceContext);

        public IMoniker<IGeneratedPart> Moniker => GetMoniker<IGeneratedPart>(Context);

        public new IGeneratedPartDef Definition => (IGeneratedPartDef) base.Definition;

        /// <summary>
        /// The getter casts the inherited Parent to IPart, so a parent of another type fails with
        /// InvalidCastException; the setter passes the value to the base unchecked.
        /// </summary>
        public new IPart Parent
        {
            get => (IPart) base.Parent;
            set => base.Parent = value;
        }

        /// <summary>
        /// Sealed, so further placements always nest as GeneratedPartOcc, with this occurrence as
        /// the new one's original.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance) => new GeneratedPartOcc(instance, this);

        public bool ApplyBlends
        {
            get { throw Error.NotImplementedException(this); }
            set { throw Error.NotImplementedException(this); }
        }

        public ICollection<IGeneratedBody> Bodies => GetOccurrences(Original.Bodies);

        public IGeneratedBody GetGeneratedBody(INominalBody sourceBody)
        {
            // The cast throws InvalidCastException when the nominal body passed in is not an
            // occurrence.
            INominalBodyOcc sourceBodyOcc = (INominalBodyOcc) sourceBody;
            return GetOccurrence(Original.GetGeneratedBody(sourceBodyOcc.Original));
        }

        public ICollection<ISimpleFace> GetSimpleFaces(INominalFace nomFace)
        {
            INominalFaceOcc nomFaceOcc = (INominalFaceOcc) nomFace;
            return GetOccurrences(Original.GetSimpleFaces(nomFaceOcc.Original));
        }

        /// <summary>
        /// fragmentIndex is handed to the original unchanged, so its valid range is whatever the
        /// original part accepts.
        /// </summary>
        public ISimpleFace GetSimpleFace(INominalFace nomFace, int fragmentIndex)
        {
            INominalFaceOcc nomFaceOcc = (INominalFaceOcc) nomFace;
            return GetOccurrence(Original.GetSimpleFace(nomFaceOcc.Original, fragmentIndex));
        }

        public ICollection<ISimpleEdge> GetSimpleEdges(INominalEdge nomEdge)
        {
            INominalEdgeOcc nomEdgeOcc = (INominalEdgeOcc) nomEdge;
            return GetOccurrences(Original.GetSimpleEdges(nomEdgeOcc.Original));
        }

        public ISimpleEdge GetSimpleEdge(INominalEdge nomEdge, int fragmentIndex)
        {
            INominalEdgeOcc nomEdgeOcc = (INominalEdgeOcc) nomEdge;
            return GetOccurrence(Original.GetSimpleEdge(nomEdgeOcc.Original, fragmentIndex));
        }

        public ICollection<IBlendFace> GetBlendFaces(INominalEdge nomEdge)
        {
            INominalEdgeOcc nomEdgeOcc = (INominalEdgeOcc) nomEdge;
            return GetOccurrences(Original.GetBlendFaces(nomEdgeOcc.Original));
        }

        public IBlendFace GetBlendFace(INominalEdge nomEdge, int fragmentIndex)
        {
            INominalEdgeOcc nomEdgeOcc = (INominalEdgeOcc) nomEdge;
            return GetOccurrence(Original.GetBlendFace(nomEdgeOcc.Original, fragmentIndex));
        }
    }
}
