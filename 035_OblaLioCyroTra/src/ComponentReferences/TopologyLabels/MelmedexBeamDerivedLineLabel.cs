/*
 * Identifies the composite line derived from a beam, keyed by the evaluation that determines it.
 * The constructor records the moniker of the beam's master and the moniker of the determinant
 * evaluation, and builds the label string from the evaluation moniker alone; that label serves as
 * both the reference string and the hash source. Deletion is tested by resolving the evaluation
 * moniker, while GetMoniker returns the beam moniker. Save and Load write and then read a version
 * number, the label and both monikers as strings, in the same order.
 */
using OblaLio.ElroNia.ComponentReferences;
using System.IO;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.ElroNia;
using OblaLio.CyroTra.Utilities;

namespace OblaLio.CyroTra.ComponentReferences.TopologyLabels
{
    public class MelmedexBeamDerivedLineLabel : MelmedexTopologyLabel
    {
        #region Data Members
        /// <summary>
        /// Built in the constructor or read back in Load, and never rebuilt from the monikers
        /// afterwards.
        /// </summary>
        private string _label;
        private IMoniker _determinantEvaluationMoniker;
        private IMoniker _beamMoniker;

        #endregion Data Members

        #region Constructor
        internal MelmedexBeamDerivedLineLabel()
        {
        }

        public MelmedexBeamDerivedLineLabel(IBeam beamBody, IEvaluation determinantEvaluation)
        {
            // The stored beam moniker is the master's, not that of the body passed in.
            IBeam masterBeamBody = beamBody.GetMaster();
            _beamMoniker = masterBeamBody.Moniker;
            _determinantEvaluationMoniker = determinantEvaluation.Moniker;
            // Example: an evaluation moniker whose ToString is "E7" gives the label
            // "E7:COMPOSITE_LINE"; the beam moniker takes no part in it.
            _label = _determinantEvaluationMoniker.ToString() + ":COMPOSITE_LINE";
        }
        #endregion Constructor

        #region IMelmedexTopologyLabel Implementation
        public override eTopologyLabelType TopologyLabelType
        {
            get { return eTopologyLabelType.BeamDerivedLineLabel; }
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
            // The label counts as deleted when its determinant evaluation no longer resolves in
            // the document, whether or not the beam still does.
            return (MonikerUtilities.MonikerResolve(_determinantEvaluationMoniker, modelManager.Document) == null);
        }

        public override IMoniker GetMoniker(ICyroTra modelManager)
        {
            return _beamMoniker;
        }

        public override void Save(BinaryWriter writer)
        {
            writer.Write(CURRENTVERSION);

            writer.Write(_label);

            string _monikerString = MonikerUtilities.MonikerToString(_beamMoniker);
            writer.Write(_monikerString);

            string _determinantEvaluationMonikerString = MonikerUtilities.MonikerToString(_determinantEvaluationMoniker);
            writer.Write(_determinantEvaluationMonikerString);
        }

        public override void Load(ICyroTra modelManager, BinaryReader reader)
        {
            // The version is read to advance the stream and is not checked; the fields then follow
            // in the order Save wrote them.
            int _ = reader.ReadInt32();

            _label = reader.ReadString();

            string _monikerString = reader.ReadString();
            _beamMoniker = MonikerUtilities.MonikerFromString(_monikerString);

            string _determinantEvaluationMonikerString = reader.ReadString();
            _determinantEvaluationMoniker = MonikerUtilities.MonikerFromString(_determinantEvaluationMonikerString);
        }
        #endregion IMelmedexTopologyLabel Implementation

        #region Data Members
        private const int CURRENTVERSION = 1;
        #endregion Data Members
    }
}
