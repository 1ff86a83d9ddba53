/*
 * Identifies a vertex that lies in a finless loop of a face, by the face's moniker and a UV
 * parameter. The label joins the face moniker, the parameter and a fixed suffix. Only the face
 * moniker and the label are saved, so the parameter lives on only inside the label text.
 * GetDegenerativeVertex resolves the face and, for each candidate vertex, rebuilds that text from
 * a projection and matches it; GetVertexLocationForBRep then transforms the position of the vertex
 * found. The label reports itself as not resolvable, never deleted and without a moniker.
 */
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.CyroTra.Utilities;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.IO;
using System.Linq;

namespace OblaLio.CyroTra.ComponentReferences.TopologyLabels
{
    public class MelmedexDegenerativeVertexLabel : MelmedexTopologyLabel
    {
        #region Data Members
        private string _label;
        private IMoniker _faceMoniker;
        private const int CURRENTVERSION = 1;
        #endregion Data Members

        #region Constructor
        internal MelmedexDegenerativeVertexLabel()
        {
        }

        public MelmedexDegenerativeVertexLabel(INominalFace nominalFace, ParamUV param)
        {
            _faceMoniker = nominalFace.Moniker;
            // Example: a face moniker shown as "F2" and a parameter shown as "P" give
            // "F2P:DEGENERATEIVE_VERTEX". GetDegenerativeVertex must rebuild the text in exactly
            // this way for a match.
            _label = _faceMoniker.ToString()+param.ToString()+":DEGENERATEIVE_VERTEX";
        }
        #endregion Constructor

        #region Public Methods
        public IMoniker NominalFaceMoniker
        {
            get { return _faceMoniker; }
        }
        #endregion Public Methods

        #region IMelmedexTopologyLabel Implementation
        public override eTopologyLabelType TopologyLabelType
        {
            get { return eTopologyLabelType.DegenerativeVertexLabel; }
        }

        public override bool IsResolveable
        {
            get { return false; }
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
            // This is false even when the face is gone; in that case GetDegenerativeVertex returns
            // null.
            return false;
        }

        public override IMoniker GetMoniker(ICyroTra modelManager)
        {
            // Null here; the face moniker is exposed only through NominalFaceMoniker.
            return null;
        }

        public IVertex GetDegenerativeVertex(ICyroTra modelManager)
        {
            INominalFace nominalFace = MonikerUtilities.MonikerResolveMaster(_faceMoniker, modelManager.Document) as INominalFace;
            if (nominalFace == null)
                return null;
            // A face that resolves but has no parent is handled like a missing one.
            if (nominalFace.Parent == null)
                return null;
            IFace modelerFace = nominalFace.ModelerFace;
            var degenerativeLoop = modelerFace.Loops;
            ParamUV param;
            foreach (var loop in degenerativeLoop)
            {
                // Only loops without fins are searched for the vertex.
                if (loop.Fins.Count == 0)
                {
                    foreach (var vertex in loop.Vertices)
                    {
                        // The parameter is recomputed by projecting the vertex onto the first face
                        // in its Faces list. The comparison is on text, so the projected
                        // parameter's string must equal the stored one exactly.
                        param = vertex.Faces.First().ProjectPoint(vertex.Position).Param;
                        if (_faceMoniker.ToString() + param.ToString() + ":DEGENERATEIVE_VERTEX" == _label)
                            return vertex;
                    }
                }
            }
            // If no vertex matches, the first vertex of the first finless loop is returned as a
            // fallback; null results only when the face has no finless loop.
            foreach (var loop in degenerativeLoop)
            {
                if (loop.Fins.Count == 0)
                {
                    return loop.Vertices.First();
                }
            }
            return null;
        }

        public Point3D? GetVertexLocationForBRep(ICyroTra modelManager, Matrix partTransformation)
        {
            IDocument doc = modelManager.Document;

            IVertex vertex = GetDegenerativeVertex(modelManager);
            if (vertex != null)
            {
                // The face is resolved again with MonikerResolve to reach the part two parents up,
                // whose owner component supplies the transform.
                INominalFace nominalFace = MonikerUtilities.MonikerResolve(NominalFaceMoniker, doc) as INominalFace;
                Point3D transform = StaticUtilities.GetComponentTransform(StaticUtilities.GetOwnerComponentForPart(doc, nominalFace.Parent.Parent)) *
                    partTransformation.Inverse *
                    vertex.Position;

                return transform;
            }
            return null;
        }

        public override void Save(BinaryWriter writer)
        {
            writer.Write(CURRENTVERSION);

            writer.Write(_label);

            string _faceMonikerString = MonikerUtilities.MonikerToString(_faceMoniker);
            writer.Write(_faceMonikerString);
        }

        public override void Load(ICyroTra modelManager, BinaryReader reader)
        {
            // The version is read and not checked; the label and face moniker follow in the order
            // Save wrote them.
            int _ = reader.ReadInt32();

            _label = reader.ReadString();

            string _faceMonikerString = reader.ReadString();
            _faceMoniker = MonikerUtilities.MonikerFromString(_faceMonikerString);
        }
        #endregion IMelmedexTopologyLabel Implementation
    }
}
