/*
 * Identifies the start or end point of a beam's composite line segment. The constructor stores the
 * master beam's moniker, the point object and which end it is, and builds the label from the beam
 * moniker and the end's name. Save writes only the version, the label, the beam moniker and the
 * end as an integer. Load reads these back and then rebuilds the point by resolving the beam and
 * taking the matching end of its composite line segment. GetVertexLocationForBRep uses that point
 * to compute a location in the space set by the caller's part transformation.
 */
using System.IO;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.CyroTra.Utilities;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.CyroTra.ComponentReferences.TopologyLabels
{
    public class MelmedexBeamDerivedPointLabel : MelmedexTopologyLabel, IMelmedexVertexLabel
    {
        #region Data Members
        private string _label;
        private IMoniker _beamMoniker;
        private PointOnSegment _pointOnSegment;
        private eEndPointLocation _endPointLocation;
        private const int CURRENTVERSION = 1;

        /// <summary>
        /// Saved as its integer value, so Start is 0 and End is 1 in the stream; reordering the
        /// members would change how stored labels load.
        /// </summary>
        public enum eEndPointLocation
        {
            Start,
            End
        }
        #endregion Data Members

        #region Constructor
        internal MelmedexBeamDerivedPointLabel()
        {
        }

        public MelmedexBeamDerivedPointLabel(IBeam beamBody, PointOnSegment pointOnSegment, eEndPointLocation endPointLocation)
        {
            IBeam masterBeamBody = beamBody.GetMaster();
            _beamMoniker = masterBeamBody.Moniker;
            _pointOnSegment = pointOnSegment;
            _endPointLocation = endPointLocation;
            // An enum joined to a string gives its member name, so a beam moniker shown as "B3"
            // with End yields "B3:End".
            _label = _beamMoniker.ToString() + ":" + _endPointLocation;
        }
        #endregion Constructor

        #region Public Methods
        public PointOnSegment PointOnSegment
        {
            get { return _pointOnSegment; }
        }
        #endregion Public Methods

        #region IMelmedexTopologyLabel Implementation
        public override eTopologyLabelType TopologyLabelType
        {
            get { return eTopologyLabelType.BeamDerivedPointLabel; }
        }

        public override bool IsResolveable
        {
            get { return true; }
        }

        public override string GetReferenceString()
        {
            return _label;
        }

        public override int GetHashCode()
        {
            return _label.GetHashCode();
        }

        public override bool IsEntityDeleted(ICyroTra modelManager)
        {
            // Only the beam moniker is checked, resolved directly rather than through its master.
            return (MonikerUtilities.MonikerResolve(_beamMoniker, modelManager.Document) == null);
        }

        public override IMoniker GetMoniker(ICyroTra modelManager)
        {
            return _beamMoniker;
        }

        public Point3D? GetVertexLocationForBRep(ICyroTra modelManager, Matrix partTransformation)
        {
            IDocument doc = modelManager.Document;
            PointOnSegment pointOnSegment = PointOnSegment;
            if (pointOnSegment != null)
            {
                // Null is returned when no point is held or the beam moniker no longer resolves to
                // an IBeam.
                IBeam ibeamBody = MonikerUtilities.MonikerResolve(GetMoniker(modelManager), doc) as IBeam;
                if (ibeamBody != null)
                {
                    Point3D pointToRelease = MelmedexBeamUtilities.GetDerivedBeamEndPoint(doc, ibeamBody, pointOnSegment);
                    // The derived end point is multiplied by the inverse of partTransformation and
                    // by the transform of the component that owns the beam's parent part, in the
                    // order written.
                    Point3D transform = StaticUtilities.GetComponentTransform(StaticUtilities.GetOwnerComponentForPart(doc, ibeamBody.Parent)) *
                        partTransformation.Inverse *
                        pointToRelease;

                    return transform;
                }
            }

            return null;
        }
        public override void Save(BinaryWriter writer)
        {
            writer.Write(CURRENTVERSION);

            writer.Write(_label);

            string _monikerString = MonikerUtilities.MonikerToString(_beamMoniker);
            writer.Write(_monikerString);

            // Only the end is written, not the point; Load rebuilds the point from the beam's
            // current segment.
            writer.Write((int)_endPointLocation);
        }

        public override void Load(ICyroTra modelManager, BinaryReader reader)
        {
            int _ = reader.ReadInt32();

            _label = reader.ReadString();


            string _monikerString = reader.ReadString();
            _beamMoniker = MonikerUtilities.MonikerFromString(_monikerString);

            int endpointLocation = reader.ReadInt32();
            _endPointLocation = (eEndPointLocation)endpointLocation;
            // Rebuilding the point needs the document. If the beam does not resolve, or it has no
            // composite line segment, _pointOnSegment stays as it was (null for a label made by
            // the parameterless constructor), and GetVertexLocationForBRep then returns null.
            IBeam ibeamBody = MonikerUtilities.MonikerResolveMaster(_beamMoniker, modelManager.Document) as IBeam;
            if (ibeamBody != null)
            {
                CompositeLineSegment lineSegment = MelmedexBeamUtilities.GetBeamBodyCompositeLineSegment(ibeamBody) as CompositeLineSegment;
                if (lineSegment != null)
                {
                    if (_endPointLocation == eEndPointLocation.Start)
                    {
                        // The as cast gives null when the end point is not a PointOnSegment.
                        _pointOnSegment = lineSegment.StartPoint as PointOnSegment;
                    }
                    else if (_endPointLocation == eEndPointLocation.End)
                    {
                        _pointOnSegment = lineSegment.EndPoint as PointOnSegment;
                    }
                }
            }
        }
        #endregion IMelmedexTopologyLabel Implementation
    }
}
