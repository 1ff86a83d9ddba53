/*
 * Provides the abstract base for topology labels, which identify model entities by a reference
 * string. Equality, the hashing contract and the text form all go through GetReferenceString, and
 * subclasses supply persistence through Save and Load. A static factory maps each label type to an
 * empty concrete label that Load can then fill from a reader. GetMasterMonikerLabel resolves the
 * label's moniker and, for body, face or edge monikers, wraps its master moniker in a new moniker
 * label.
 */
using System;
using System.IO;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.CyroTra.ComponentReferences.TopologyLabels
{
    public abstract class MelmedexTopologyLabel : IMelmedexTopologyLabel, IEquatable<IMelmedexTopologyLabel>
    {
        public abstract eTopologyLabelType TopologyLabelType { get; }
        public abstract bool IsResolveable { get; }
        public abstract string GetReferenceString();
        /// <summary>
        /// Subclasses must supply the hash. Because Equals compares reference strings, labels with
        /// equal strings need equal hashes for hashed collections to work.
        /// </summary>
        public abstract override int GetHashCode();
        public abstract bool IsEntityDeleted(ICyroTra modelManager);
        public abstract IMoniker GetMoniker(ICyroTra modelManager);
        public abstract void Save(BinaryWriter writer);
        public abstract void Load(ICyroTra modelManager, BinaryReader reader);

        public override bool Equals(object other)
        {
            // Anything that is not a MelmedexTopologyLabel, including null, is unequal. Labels are
            // passed on to the typed overload.
            return other is MelmedexTopologyLabel && Equals((IMelmedexTopologyLabel)(other as MelmedexTopologyLabel));
        }

        public override string ToString()
        {
            // The text form is the same key that equality uses, so two labels that print alike
            // compare equal.
            return GetReferenceString();
        }

        public virtual MelmedexTopologyLabel GetMasterMonikerLabel()
        {
            // Null is passed for the model manager, so the moniker is obtained here without one.
            var moniker = GetMoniker(null);
            IMoniker masterMoniker = null;

            // Only body, face and edge monikers are handled. Any other moniker type, or a null
            // moniker, leaves masterMoniker null and the method returns null.
            if (moniker is IMoniker<INominalBody>)
            {
                System.Collections.Generic.IList<IMoniker<IInstance>> path = new System.Collections.Generic.List<IMoniker<IInstance>>();
                IMoniker<INominalBody> master = null;
                // The occurrence moniker is split into its instance path and its master. Only the
                // master goes into the result.
                OccurrenceMoniker<INominalBody>.GetPathAndMaster<INominalBody>(moniker as IMoniker<INominalBody>, ref path, out master);
                masterMoniker = master;
            }
            else if (moniker is IMoniker<INominalFace>)
            {
                System.Collections.Generic.IList<IMoniker<IInstance>> path = new System.Collections.Generic.List<IMoniker<IInstance>>();
                IMoniker<INominalFace> master = null;
                OccurrenceMoniker<INominalFace>.GetPathAndMaster<INominalFace>(moniker as IMoniker<INominalFace>, ref path, out master);
                masterMoniker = master;
            }
            else if (moniker is IMoniker<INominalEdge>)
            {
                System.Collections.Generic.IList<IMoniker<IInstance>> path = new System.Collections.Generic.List<IMoniker<IInstance>>();
                IMoniker<INominalEdge> master = null;
                OccurrenceMoniker<INominalEdge>.GetPathAndMaster<INominalEdge>(moniker as IMoniker<INominalEdge>, ref path, out master);
                masterMoniker = master;
            }

            if (masterMoniker != null)
            {
                return new MelmedexMonikerLabel(masterMoniker);
            }
            return null;
        }

        /// <summary>
        /// Returns an unpopulated label for a type tag. For example, MonikerLabel yields a new
        /// MelmedexMonikerLabel ready for Load. An unlisted tag gives null, so callers must check
        /// the result before loading.
        /// </summary>
        public static MelmedexTopologyLabel CreateTopologyLabel(eTopologyLabelType type)
        {
            switch (type)
            {
                case eTopologyLabelType.MonikerLabel:
                    return new MelmedexMonikerLabel();
                case eTopologyLabelType.VertexConnectionSetLabel:
                    return new MelmedexVertexConnectionSetLabel();
                case eTopologyLabelType.DegenerativeVertexLabel:
                    return new MelmedexDegenerativeVertexLabel();
                case eTopologyLabelType.BeamSegmentLabel:
                    return new MelmedexBeamSegmentLabel();
                case eTopologyLabelType.BeamSegmentPointLabel:
                    return new MelmedexBeamSegmentPointLabel();
                case eTopologyLabelType.BeamDerivedLineLabel:
                    return new MelmedexBeamDerivedLineLabel();
                case eTopologyLabelType.BeamDerivedPointLabel:
                    return new MelmedexBeamDerivedPointLabel();
                case eTopologyLabelType.HostedPointLabel:
                    return new MelmedexHostedPointLabel();
                case eTopologyLabelType.MeshFaceLabel:
                    return new MelmedexMeshFaceLabel();
                case eTopologyLabelType.EllipseVertexLabel:
                    return new MelmedexEllipseVertexLabel();
                default:
                    return null;
            }
        }

        #region IEquatable<IMelmedexTopologyLabel> Members

        /// <summary>
        /// Labels are equal only when both derive from this class and their reference strings match
        /// ordinally. Null or an interface implementation outside this hierarchy is never equal.
        /// </summary>
        public bool Equals(IMelmedexTopologyLabel other)
        {
            if (!(other is MelmedexTopologyLabel))
                return false;
            else
                return other.GetReferenceString() == GetReferenceString();
        }

        #endregion
    }
}
