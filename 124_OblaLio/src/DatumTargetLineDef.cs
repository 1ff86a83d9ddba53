/*
 * Holds the stored data for a line datum target: the face moniker, UV point, rotation, start and
 * end line parameters, and an optional flag for showing end points. Its evaluations are created as
 * DatumTargetLine objects. It is duplicated through the copy constructors and Clone. For
 * serialization each field is written under a name and the data is marked as
 * DatumTargetLineDef_v1, whose values SetObjectData reads back. Setters call Backup before
 * changing a field and skip equal values, except FaceMoniker, which backs up on every assignment.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class DatumTargetLineDef : DatumTargetDef, IDatumTargetLineDef
    {
        /// <summary>
        /// showPoints starts null, so the detail settings decide whether end points are shown until
        /// a value is set.
        /// </summary>
        public DatumTargetLineDef(IDefinition parent, IMoniker<INominalFace> nomFace, ParamUV param, double rotation, double startParam, double endParam)
            : base(parent)
        {
            faceMoniker = nomFace;
            this.paramUV = param;
            this.rotation = rotation;
            this.startParam = startParam;
            this.endParam = endParam;
            this.showPoints = null;
        }

        /// <summary>
        /// Copies values from any definition through its interface and places the copy under a new
        /// parent.
        /// </summary>
        public DatumTargetLineDef(IDefinition parent, IDatumTargetLineDef other)
            : base(parent)
        {
            this.rotation = other.Rotation;
            this.faceMoniker = other.FaceMoniker;
            this.paramUV = other.ParamUV;
            this.startParam = other.StartParam;
            this.endParam = other.EndParam;
            this.showPoints = other.ShowPoints;
        }

        /// <summary>
        /// Copies the fields directly for Clone, with the base copy constructor handling the shared
        /// state.
        /// </summary>
        protected DatumTargetLineDef(DatumTargetLineDef other)
            : base(other)
        {
            this.rotation = other.rotation;
            this.faceMoniker = other.faceMoniker;
            this.paramUV = other.paramUV;
            this.endParam = other.endParam;
            this.startParam = other.startParam;
            this.showPoints = other.showPoints;
        }

        public new IDatumTargetLine GetEvaluation(IEvalContext context)
        {
            return (IDatumTargetLine)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new DatumTargetLine(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new DatumTargetLineDef(this);
        }

        #region Serialization
        /// <summary>
        /// Fields stay at their defaults here; SetObjectData is the method that fills them from
        /// DatumTargetLineDef_v1 data.
        /// </summary>
        protected internal DatumTargetLineDef(IDeserializationProxy proxy)
            : base(proxy)
        { }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("faceMoniker", faceMoniker);
            info.AddValue("paramUV", paramUV);
            info.AddValue("rotation", rotation);
            info.AddValue("startParam", startParam);
            info.AddValue("endParam", endParam);
            info.AddValue("showPoints", showPoints);

            // The serialized type is set to DatumTargetLineDef_v1, so the named values above are
            // read back in that form.
            DeserializationProxy.SetType(info, typeof(DatumTargetLineDef_v1));
        }

        internal void SetObjectData(DatumTargetLineDef_v1 data)
        {
            faceMoniker = data.faceMoniker;
            paramUV = data.paramUV;
            rotation = data.rotation;
            startParam = data.startParam;
            endParam = data.endParam;
            showPoints = data.showPoints;
        }
        #endregion

        #region Properties
        private bool? showPoints;

        public bool? ShowPoints
        {
            get { return showPoints; }
            set
            {
                // Equal values, including null compared with null, return without a backup.
                if (showPoints == value)
                    return;
                Backup();
                showPoints = value;
            }
        }

        private double startParam;
        public double StartParam
        {
            get { return startParam; }
            set
            {
                if (value == startParam)
                    return;
                Backup();
                startParam = value;
            }
        }

        private double endParam;
        public double EndParam
        {
            get { return endParam; }
            set
            {
                if (value == endParam)
                    return;
                Backup();
                endParam = value;
            }
        }

        private double rotation;
        public double Rotation
        {
            get { return rotation; }
            set
            {
                if (value == rotation)
                    return;
                Backup();
                rotation = value;
            }
        }

        private IMoniker<INominalFace> faceMoniker;
        public override IMoniker<INominalFace> FaceMoniker
        {
            get { return faceMoniker; }
            set
            {
                // There is no equality check here, so assigning the same moniker still calls
                // Backup.
                Backup();
                faceMoniker = value;
            }
        }

        private ParamUV paramUV;
        public override ParamUV ParamUV
        {
            get { return paramUV; }
            set
            {
                if (value == paramUV)
                    return;
                Backup();
                paramUV = value;
            }
        }
        #endregion
    }
}
