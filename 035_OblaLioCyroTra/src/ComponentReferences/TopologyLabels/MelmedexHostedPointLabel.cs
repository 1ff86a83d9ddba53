/*
 * Identifies a fixed 3D point placed on a host evaluation for an originating object. The label
 * joins the originating moniker, the host moniker and the point's text, and serves as both the
 * reference string and the hash. The two constructors take the host either as an evaluation or
 * directly as its moniker, and they build the same state. Deletion depends only on the originating
 * object, GetMoniker returns that object's moniker, and the label is not resolvable and has no
 * master label. Save and Load carry the version, the label, both monikers and the point as three
 * doubles.
 */
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.Geometry;
using System.IO;
using OblaLio.ElroNia;
using OblaLio.CyroTra.Utilities;
using OblaLio.Modeler;

namespace OblaLio.CyroTra.ComponentReferences.TopologyLabels
{
    public class MelmedexHostedPointLabel : MelmedexTopologyLabel
    {
        #region Data Members
        private string _label;
        private IMoniker _originatingObjectMoniker;
        /// <summary>
        /// Exposed through HostMoniker; no method here resolves it.
        /// </summary>
        private IMoniker _hostMoniker;
        /// <summary>
        /// Stored coordinates that are not recomputed from the host.
        /// </summary>
        private Point3D _point;
        private const int CURRENTVERSION = 1;
        #endregion Data Members

        #region Constructor
        internal MelmedexHostedPointLabel()
        {
        }

        public MelmedexHostedPointLabel(IMoniker originatingObjectMoniker, IEvaluation hostEvaluation, Point3D point)
        {
            _originatingObjectMoniker = originatingObjectMoniker;
            _hostMoniker = hostEvaluation.Moniker;
            _point = point;
            // Example: an originating moniker "O1", a host "H2" and a point shown as "(1,2,3)"
            // give "O1:H2:(1,2,3)".
            _label = _originatingObjectMoniker.ToString() + ":" + _hostMoniker.ToString() + ":" + _point.ToString();
        }

        public MelmedexHostedPointLabel(IMoniker originatingObjectMoniker, IMoniker hostEvaluationMoniker, Point3D point)
        {
            _originatingObjectMoniker = originatingObjectMoniker;
            _hostMoniker = hostEvaluationMoniker;
            _point = point;
            _label = _originatingObjectMoniker.ToString() + ":" + _hostMoniker.ToString() + ":" + _point.ToString();
        }
        #endregion Constructor

        #region Public Methods
        public IMoniker HostMoniker
        {
            get { return _hostMoniker; }
        }

        public Point3D Point
        {
            get { return _point; }
        }

        public override MelmedexTopologyLabel GetMasterMonikerLabel()
        {
            // Callers get no master label for a hosted point.
            return null;
        }
        #endregion Public Methods

        #region IMelmedexTopologyLabel Implementation
        public override eTopologyLabelType TopologyLabelType
        {
            get { return eTopologyLabelType.HostedPointLabel; }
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
            // Only the originating object's moniker is checked, so a deleted host does not mark
            // the label as deleted.
            return (MonikerUtilities.MonikerResolve(_originatingObjectMoniker, modelManager.Document) == null);
        }

        public override IMoniker GetMoniker(ICyroTra modelManager)
        {
            return _originatingObjectMoniker;
        }

        public override void Save(BinaryWriter writer)
        {
            writer.Write(CURRENTVERSION);

            writer.Write(_label);

            string _originatingObjectMonikerString = MonikerUtilities.MonikerToString(_originatingObjectMoniker);
            writer.Write(_originatingObjectMonikerString);

            string _hostMonikerString = MonikerUtilities.MonikerToString(_hostMoniker);
            writer.Write(_hostMonikerString);

            // X, Y and Z are written as doubles in this order, and Load reads them back in the
            // same order.
            writer.Write(_point.X);
            writer.Write(_point.Y);
            writer.Write(_point.Z);
        }

        public override void Load(ICyroTra modelManager, BinaryReader reader)
        {
            // The version is read and not checked; the remaining fields follow in the order Save
            // wrote them.
            int _ = reader.ReadInt32();

            _label = reader.ReadString();


            string _originatingObjectMonikerString = reader.ReadString();
            _originatingObjectMoniker = MonikerUtilities.MonikerFromString(_originatingObjectMonikerString);

            string _hostMonikerString = reader.ReadString();
            _hostMoniker = MonikerUtilities.MonikerFromString(_hostMonikerString);

            double pointX = reader.ReadDouble();
            double pointY = reader.ReadDouble();
            double pointZ = reader.ReadDouble();
            _point = new Point3D(pointX, pointY, pointZ);
        }
        #endregion IMelmedexTopologyLabel Implementation
    }
}
