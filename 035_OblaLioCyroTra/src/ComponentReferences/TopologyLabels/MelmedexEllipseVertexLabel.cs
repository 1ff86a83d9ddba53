/*
 * Identifies the vertex of an ellipse edge by the moniker of its master edge. The class derives
 * from MelmedexMonikerLabel, whose moniker is set from the edge given to the constructor. It
 * overrides the reference string, the hash, the deletion test, GetMoniker and persistence so that
 * they use its own master-edge moniker and label instead. GetVertexLocationForBRep resolves that
 * edge and, when its curve is an ellipse, transforms the edge's start vertex point into the space
 * set by the caller's part transformation.
 */
using System.IO;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.CyroTra.Utilities;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.CyroTra.ComponentReferences.TopologyLabels
{
    public class MelmedexEllipseVertexLabel : MelmedexMonikerLabel, IMelmedexVertexLabel
    {
        #region Data Members
        private string _label;
        /// <summary>
        /// Moniker of the master edge. It can differ from the base class's _moniker, which holds
        /// the moniker of the edge passed in.
        /// </summary>
        private IMoniker _edgeMoniker;
        private const int CURRENTVERSION = 1;
        #endregion Data Members

        #region Constructor
        internal MelmedexEllipseVertexLabel()
        {
        }

        public MelmedexEllipseVertexLabel(INominalEdge ellipseEdge)
            : base(ellipseEdge.Moniker)
        {
            INominalEdge ellipseMasterEdge = ellipseEdge.GetMaster();
            _edgeMoniker = ellipseMasterEdge.Moniker;
            // Example: a master-edge moniker shown as "E4" gives "E4:EllipseVertex".
            _label = _edgeMoniker.ToString() + ":EllipseVertex";
        }
        #endregion Constructor

        #region IMelmedexTopologyLabel Implementation
        public override eTopologyLabelType TopologyLabelType
        {
            get { return eTopologyLabelType.EllipseVertexLabel; }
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
            return (MonikerUtilities.MonikerResolve(_edgeMoniker, modelManager.Document) == null);
        }

        public override IMoniker GetMoniker(ICyroTra modelManager)
        {
            return _edgeMoniker;
        }

        public Point3D? GetVertexLocationForBRep(ICyroTra modelManager, Matrix partTransformation)
        {
            IDocument doc = modelManager.Document;
            // The edge is looked up through GetMoniker, so it is the master edge's moniker that is
            // resolved.
            INominalEdge ellipseEdge = MonikerUtilities.MonikerResolve(GetMoniker(modelManager), doc) as INominalEdge;
            // Null is returned when the moniker no longer resolves or the curve is not an ellipse.
            if (ellipseEdge == null)
                return null;
            // The modeler edge comes from the master of the resolved edge, and its start vertex
            // point is the location returned.
            IEdge modelerEdge = ellipseEdge.GetMaster().ModelerEdge;
            if (modelerEdge.Curve is IEllipse)
            {
                Point3D transform = StaticUtilities.GetComponentTransform(StaticUtilities.GetOwnerComponentForPart(doc, ellipseEdge.Parent.Parent)) *
                    partTransformation.Inverse *
                    modelerEdge.StartVertexPoint;

                return transform;
            }

            return null;
        }
        /// <summary>
        /// Only the version, the label and the master-edge moniker are written. The base class's
        /// moniker is not saved, so after Load it stays as the parameterless constructor left it.
        /// </summary>
        public override void Save(BinaryWriter writer)
        {
            writer.Write(CURRENTVERSION);

            writer.Write(_label);

            string _edgeMonikerString = MonikerUtilities.MonikerToString(_edgeMoniker);
            writer.Write(_edgeMonikerString);
        }

        public override void Load(ICyroTra modelManager, BinaryReader reader)
        {
            int _ = reader.ReadInt32();

            _label = reader.ReadString();

            string _edgeMonikerString = reader.ReadString();
            _edgeMoniker = MonikerUtilities.MonikerFromString(_edgeMonikerString);
        }
        #endregion IMelmedexTopologyLabel Implementation
    }
}
