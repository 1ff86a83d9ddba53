/*
 * Labels a point on a beam segment by its moniker and relies on MelmedexMonikerLabel for storage,
 * the reference string and persistence. It adds a way to compute the point's location for a B-rep.
 * The moniker is resolved to a curve point, the master of that point supplies the coordinates, and
 * these are transformed into the space set by the caller's part transformation.
 */
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.CyroTra.Utilities;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.CyroTra.ComponentReferences.TopologyLabels
{
    public class MelmedexBeamSegmentPointLabel : MelmedexMonikerLabel, IMelmedexVertexLabel
    {
        #region Constructor
        internal MelmedexBeamSegmentPointLabel()
        {
        }

        public MelmedexBeamSegmentPointLabel(ISegmentPoint segmentPoint)
            : base(segmentPoint.Moniker)
        {
        }
        #endregion Constructor

        #region IMelmedexTopologyLabel Implementation
        public override eTopologyLabelType TopologyLabelType
        {
            get { return eTopologyLabelType.BeamSegmentPointLabel; }
        }
        #endregion IMelmedexTopologyLabel Implementation

        public Point3D? GetVertexLocationForBRep(ICyroTra modelManager, Matrix partTransformation)
        {
            IDocument doc = modelManager.Document;
            var beamSegmentPoint = MonikerUtilities.MonikerResolve(GetMoniker(modelManager), doc) as ICurvePoint;
            // If the moniker no longer resolves, beamSegmentPoint is null and null is returned
            // through the null check below.
            ICurvePoint masterCurvePoint = beamSegmentPoint != null ? beamSegmentPoint.GetMaster() : null;
                
            if (masterCurvePoint != null)
            {
                // The part is found by going up two parents from the resolved point to an
                // evaluation and taking that evaluation's parent; the casts throw if the objects
                // are of other types. The master's coordinates are then multiplied by the inverse
                // of partTransformation and by the owner component's transform, in the order
                // written.
                Point3D transform = StaticUtilities.GetComponentTransform(StaticUtilities.GetOwnerComponentForPart(doc, (IPart)((IEvaluation)beamSegmentPoint.Parent.Parent).Parent)) *
                    partTransformation.Inverse *
                    masterCurvePoint.Point;

                return transform;
            }
            else
            {
                return null;
            }
        }
    }
}
