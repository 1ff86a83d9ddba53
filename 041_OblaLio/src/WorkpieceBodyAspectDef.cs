/*
 * Defines the workpiece aspect of a nominal body: workpiece type, frame, cushion, and the
 * contributing bodies and faces, kept as moniker arrays. Only the type and cushion setters call
 * Backup, and only when the new value differs from the stored one. WorkpieceBodyHelper finds the
 * workpiece aspect of a body by counting its IWorkpieceBodyAspect children, and turns an edge or
 * edge-point evaluation into an edge. WorkpieceAxisCushion is an immutable pair of low and high
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using ISerializable = System.Runtime.Serialization.ISerializable;
using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
using StreamingContext = System.Runtime.Serialization.StreamingContext;

namespace OblaLio
{
    [Serializable]
    public class WorkpieceBodyAspectDef : Definition, IWorkpieceBodyAspectDef
    {
        ExtensibleEnum<WorkpieceType> workpieceType;
        IFrame frame;
        IWorkpieceCushion cushion;
        IMoniker<INominalBody>[] contributingBodies;
        IMoniker<INominalFace>[] contributingFaces;

        /// <summary>
        /// The contributing monikers are copied into arrays here, and a null collection throws in
        /// ToArray.
        /// </summary>
        internal WorkpieceBodyAspectDef(INominalBodyDef parent, WorkpieceType workpieceType, IFrame frame, IWorkpieceCushion cushion,
            ICollection<IMoniker<INominalBody>> contributingBodyMonikers, ICollection<IMoniker<INominalFace>> contributingFaceMonikers, IMoniker<INominalBody> customShape)
            : base(parent)
        {
            this.workpieceType = workpieceType;
            this.frame = frame;
            this.cushion = cushion;
            this.contributingBodies = contributingBodyMonikers.ToArray();
            this.contributingFaces = contributingFaceMonikers.ToArray();
        }

        /// <summary>
        /// Type, frame and cushion are taken as they are, so reference-type values are shared with
        /// the source. The two arrays are copied into new ones.
        /// </summary>
        protected WorkpieceBodyAspectDef(WorkpieceBodyAspectDef other)
            : base(other)
        {
            workpieceType = other.workpieceType;
            frame = other.frame;
            cushion = other.cushion;
            contributingBodies = new IMoniker<INominalBody>[other.contributingBodies.Length];
            contributingFaces = new IMoniker<INominalFace>[other.contributingFaces.Length];
            other.contributingBodies.CopyTo(contributingBodies, 0);
            other.contributingFaces.CopyTo(contributingFaces, 0);
        }

        public new IWorkpieceBodyAspect GetEvaluation(IEvalContext context)
        {
            return (IWorkpieceBodyAspect) base.GetEvaluation(context);
        }

        /// <summary>
        /// The getter casts the base parent and throws if it is not an INominalBodyDef.
        /// </summary>
        public new INominalBodyDef Parent
        {
            get { return (INominalBodyDef)IDefinition.Parent; }
            set { IDefinition.Parent = value; }
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new WorkpieceBodyAspect(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new WorkpieceBodyAspectDef(this);
        }
        /// <summary>
        /// All fields stay unset until SetObjectData runs with the versioned data.
        /// </summary>
        protected internal WorkpieceBodyAspectDef(IDeserializationProxy proxy)
            : base(proxy) { }
        /// <summary>
        /// contributingFaces is written here, and SetObjectData reads it back from the
        /// versioned data type.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("workpieceType", workpieceType);
            info.AddValue("frame", frame);
            info.AddValue("cushion", cushion);
            info.AddValue("contributingBodies", contributingBodies);
            info.AddValue("contributingFaces", contributingFaces);
            // Deserialization goes through WorkpieceBodyAspectDef_v1 for the type recorded here.
            DeserializationProxy.SetType(info, typeof(WorkpieceBodyAspectDef_v1));
        }
        internal void SetObjectData(WorkpieceBodyAspectDef_v1 data)
        {
            workpieceType = data.workpieceType;
            frame = data.frame;
            cushion = data.cushion;
            contributingBodies = data.contributingBodies;
            contributingFaces = data.contributingFaces;
        }
		public new Action RemapContents(DefinitionIdMapping mapping)
        {
            return base.RemapContents(mapping);
        }
		/// <summary>
		/// Assigning the current type returns early, so a no-op assignment takes no backup.
		/// </summary>
		public WorkpieceType WorkpieceType
        {
            get { return workpieceType;}
            set
            {
                if (workpieceType == value)
                    return;
                Backup();
                workpieceType = value;
            }
        }

        public IFrame Frame
        {
            get { return frame; }
        }

        public IWorkpieceCushion Cushion
        {
            get { return cushion; }
            set
            {
                // The cast to object makes this a reference comparison, so a different cushion
                // instance always triggers Backup and replaces the stored one, even if it holds
                // equal values.
                if ((object) cushion == value)
                    return;
                Backup();
                cushion = value;
            }
        }

        public ICollection<IMoniker<INominalBody>> ContributingBodies
        {
            get { return CollectionHelper.AsReadOnly(contributingBodies); }
        }

        public ICollection<IMoniker<INominalFace>> ContributingFaces
        {
            get { return CollectionHelper.AsReadOnly(contributingFaces); }
        }
    }

    public static class WorkpieceBodyHelper
    {
        public static bool IsWorkpieceBody(IDesignBody nomBody)
        {
            if (nomBody == null)
                return false;

            // Only exactly one aspect child counts, so bodies with zero aspects or with more than
            // one return false.
            return nomBody.GetChildren<IWorkpieceBodyAspect>().Count == 1;
        }

        public static bool IsWorkpieceFace(IDesignFace nomFace)
        {
            if (nomFace == null)
                return false;

            // The check is made on the face's parent body, using the same exactly-one rule as
            // IsWorkpieceBody.
            return nomFace.GetParent<IDesignBody>().GetChildren<IWorkpieceBodyAspect>().Count == 1;
        }

        /// <summary>
        /// An edge evaluation is returned as it is. For an edge point, its parent is returned if
        /// that parent is an edge. Anything else gives null.
        /// </summary>
        public static INominalEdge TryGetEdge(IEvaluation eval)
        {
            INominalEdge nomEdge = eval as INominalEdge;
            if (nomEdge != null) return nomEdge;
            IEdgePoint nomEdgePoint = eval as IEdgePoint;
            if (nomEdgePoint != null) {
                nomEdge = nomEdgePoint.Parent as INominalEdge;
                if (nomEdge != null) return nomEdge;
            }
            return null;
        }

        public static bool TryGetWorkpieceAspect(INominalBody nomBody, out IWorkpieceBodyAspect workpieceAspect)
        {
            if (nomBody == null)
                return TryGetHelper.Failed(out workpieceAspect);
            // A null body fails through TryGetHelper.Failed; otherwise the outcome comes from
            // TryGetSingleMember over the body's aspect children.
            return nomBody.GetChildren<IWorkpieceBodyAspect>().TryGetSingleMember(out workpieceAspect);
        }
    }

    [Serializable]
    public class WorkpieceAxisCushion
    {
        readonly double low;
        readonly double high;
        /// <summary>
        /// The private parameterless constructor leaves both bounds at 0.0.
        /// </summary>
        WorkpieceAxisCushion()
        {
        }
        /// <summary>
        /// Neither value is checked, so low may be greater than high.
        /// </summary>
        public WorkpieceAxisCushion(double low, double high)
        {
            this.low = low;
            this.high = high;
        }
        public double Low
        {
            get { return low; }
        }

        public double High
        {
            get { return high; }
        }
    }
}
