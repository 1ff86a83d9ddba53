/*
 * Defines a feature lying between two nominal edges: the faces between them go to the base class,
 * and each edge gets a text label. The edges are stored only as monikers, whether the caller
 * passes edges or monikers. The label setters call Backup before any real change. The copy
 * constructor, Clone and serialization all carry the same four fields. GetObjectData tags the
 * stored data with BetweenFeatureDef_v1, and SetObjectData copies that type's fields back in.
 */
using System;
using System.Collections.Generic;

using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class BetweenFeatureDef : FeatureDef, IBetweenFeatureDef
    {
        private IMoniker<INominalEdge> fromEdgeMoniker;
        private IMoniker<INominalEdge> toEdgeMoniker;
        private string fromLabel;
        private string toLabel;

        /// <summary>
        /// Keeps only the Moniker of each edge, not the edge object, so a null fromEdge or toEdge
        /// throws at the Moniker access.
        /// </summary>
        internal BetweenFeatureDef(IPartDef parent, INominalEdge fromEdge, INominalEdge toEdge,
            ICollection<INominalFace> betweenFaces, string fromLabel, string toLabel) : base(parent, betweenFaces)
        {
            this.fromEdgeMoniker = fromEdge.Moniker;
            this.toEdgeMoniker = toEdge.Moniker;
            this.fromLabel = fromLabel;
            this.toLabel = toLabel;
        }

        internal BetweenFeatureDef(IPartDef parent, IMoniker<INominalEdge> fromEdgeMoniker,
            IMoniker<INominalEdge> toEdgeMoniker, ICollection<IMoniker<INominalFace>> betweenFacesMonikers,
            string fromLabel, string toLabel) : base(parent, betweenFacesMonikers)
        {
            this.fromEdgeMoniker = fromEdgeMoniker;
            this.toEdgeMoniker = toEdgeMoniker;
            this.fromLabel = fromLabel;
            this.toLabel = toLabel;
        }

        /// <summary>
        /// Used by Clone; assigns references, so the copy shares the same moniker objects and label
        /// strings with other.
        /// </summary>
        protected BetweenFeatureDef(BetweenFeatureDef other) : base(other)
        {
            this.fromEdgeMoniker = other.fromEdgeMoniker;
            this.toEdgeMoniker = other.toEdgeMoniker;
            this.fromLabel = other.fromLabel;
            this.toLabel = other.toLabel;
        }

        /// <summary>
        /// Hides the base method to give a typed result; the cast throws InvalidCastException if
        /// the base returns anything other than an IBetweenFeature.
        /// </summary>
        public new IBetweenFeature GetEvaluation(IEvalContext context)
        {
            return (IBetweenFeature)base.GetEvaluation(context);
        }

        public IMoniker<INominalEdge> FromEdgeMoniker => fromEdgeMoniker;

        public IMoniker<INominalEdge> ToEdgeMoniker => toEdgeMoniker;

        public string FromLabel
        {
            get
            {
                return this.fromLabel;
            }
            set
            {
                // Assigning the current value returns early, so Backup runs only for a real
                // change.
                if (this.fromLabel == value)
                {
                    return;
                }
                // Backup is called before the field is overwritten, so it still sees the old
                // label.
                Backup();
                this.fromLabel = value;
            }
        }

        public string ToLabel
        {
            get
            {
                return this.toLabel;
            }
            set
            {
                if (this.toLabel == value)
                {
                    return;
                }
                Backup();
                this.toLabel = value;
            }
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new BetweenFeature(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new BetweenFeatureDef(this);
        }

        /// <summary>
        /// Leaves the four fields unset; they are filled later by SetObjectData from the
        /// BetweenFeatureDef_v1 data.
        /// </summary>
        protected internal BetweenFeatureDef(IDeserializationProxy proxy) : base(proxy) {}

        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("fromEdgeMoniker", fromEdgeMoniker);
            info.AddValue("toEdgeMoniker", toEdgeMoniker);
            info.AddValue("fromLabel", fromLabel);
            info.AddValue("toLabel", toLabel);
            // Marks BetweenFeatureDef_v1 as the type to rebuild from this info, read back through
            // the four keys added above.
            DeserializationProxy.SetType(info, typeof(BetweenFeatureDef_v1));
        }

        internal void SetObjectData(BetweenFeatureDef_v1 data)
        {
            fromEdgeMoniker = data.fromEdgeMoniker;
            toEdgeMoniker = data.toEdgeMoniker;
            fromLabel = data.fromLabel;
            toLabel = data.toLabel;
            // Logs that a definition of this type was read, once per restored object.
            DefinitionLogger<BetweenFeatureDef>.OnDefinitionEncountered();
        }
    }
}
