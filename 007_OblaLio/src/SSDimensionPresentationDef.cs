/*
 * Persistent definition behind a super sketch dimension presentation, evaluated as
 * SSDimensionPresentation objects. It can be created from monikers, copied from another
 * presentation def (taking over that def's notes), cloned or backed up. Update resolves the
 * dimension def first and, if that def has a super sketch proxy, updates the matching proxy def.
 * The base update runs last, and the method fails if an earlier step fails.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Annotations;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    internal class SSDimensionPresentationDef : DimensionPresentationDef, ISerializable, ISSDimensionPresentationDef
    {
        #region Constructors

        /// <summary>
        /// Serialization constructor.
        /// </summary>
        public SSDimensionPresentationDef(IDeserializationProxy proxy) : base(proxy)
        { }

        internal void SetObjectData(SSDimensionPresentationDef_v1 data)
        { }

        public SSDimensionPresentationDef(
            IDefinition parent,
            IMoniker<IDimension> dimensionMoniker,
            IMoniker<IAnnotationView> startViewMoniker,
            IMoniker<IAnnotationView> endViewMoniker,
            LeaderTerminatorPosition leaderTerminatorPosition,
            bool? enforceDimensionLine,
            bool? oneLeaderTerminator) : base(
            parent,
            dimensionMoniker,
            startViewMoniker,
            endViewMoniker,
            leaderTerminatorPosition,
            enforceDimensionLine,
            oneLeaderTerminator)
        {
        }

        /// <summary>
        /// This constructor alone checks that dimensionMoniker is not null, and the check runs
        /// after the base constructor has already received it.
        /// </summary>
        public SSDimensionPresentationDef(
            IDefinition parent,
            IMoniker<IDimension> dimensionMoniker,
            LeaderTerminatorPosition leaderTerminatorPosition,
            bool? enforceDimensionLine,
            bool? oneLeaderTerminator) 
            : base(
            parent, 
            dimensionMoniker, 
            leaderTerminatorPosition, 
            enforceDimensionLine, 
            oneLeaderTerminator)
        {
            Argument.IsNotNull(
                nameof(dimensionMoniker),
                (object) dimensionMoniker);
        }

        /// <summary>
        /// Each note of the other def is recreated under this def with the same text, frame
        /// transform and plane box. The source note is then deleted, so notes move rather than
        /// exist twice.
        /// </summary>
        public SSDimensionPresentationDef(
            IDefinition parent,
            DimensionPresentationDef other,
            bool backup) : base(parent, other, backup)
        {
            // Move text notes from base dimension presentation.
            foreach (NoteDef otherNote in other.GetChildren<NoteDef>())
            {
                NoteDef newNote = new NoteDef(this, otherNote.EvaluatedFrame);
                newNote.NoteText = otherNote.NoteText;
                newNote.TransformFromFrameMaster = otherNote.TransformFromFrameMaster;
                newNote.OverridePlaneBox = otherNote.OverridePlaneBox;
                otherNote.Delete();
            }
        }

        public SSDimensionPresentationDef(
            DimensionPresentationDef other,
            bool backup) : base(other, backup)
        {
        }

        #endregion

        #region IDefinition

        public new void Delete()
        {
            base.Delete();
        }
    
        /// <summary>
        /// Returns false when no dimension def is found for dimensionMoniker. It also returns false
        /// when the proxy is set and either no proxy def has a matching persistent id or that def
        /// fails to update. The proxy is cast to BasicMoniker to read its Id, so any other moniker
        /// type throws.
        /// </summary>
        public override bool Update()
        {
            IDimensionDef dimDef;
            if (!TryGetDefinition(
                Document,
                dimensionMoniker,
                out dimDef))
            {
                return false;
            }
            
            if (dimDef.SuperSketchDimensionProxy != null)
            {
                var dimProxyDef = Document.GetDefinitionsWithUpdate<ISketchDimensionProxyDef>().FirstOrDefault(
                    p => p.PersistentId == ((BasicMoniker)dimDef.SuperSketchDimensionProxy).Id);

                if (dimProxyDef == null || !dimProxyDef.Update())
                {
                    return false;
                }
            }

            return base.Update();
        }

        ISSDimensionPresentation ISSDimensionPresentationDef.GetEvaluation(
            IEvalContext context)
        {
            return (ISSDimensionPresentation) ((IDefinition) this).GetEvaluation(context);
        }

        public override IEvaluation CreateEvaluation(
            IEvalContext context)
        {
            return new SSDimensionPresentation(
                context,
                this);
        }

        /// <summary>
        /// Clone and CreateBackup both use the copy constructor and differ only in the backup flag.
        /// </summary>
        public override IDefinition Clone()
        {
            return new SSDimensionPresentationDef(
                this,
                false);
        }
        
        protected internal override Definition CreateBackup()
        {
            return new SSDimensionPresentationDef(
                this,
                true);
        }

        /// <summary>
        /// Explicit IHasLayerDef implementation that reads and writes the inherited LayerId.
        /// </summary>
        ObjectId IHasLayerDef.LayerId
        {
            get => base.LayerId;
            set => base.LayerId = value;
        }

        #endregion
    }
}
