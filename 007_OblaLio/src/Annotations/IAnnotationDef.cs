/*
 * Declares the cloneable stored definition of an annotation. It yields the evaluation for a
 * context and holds the evaluated frame, width, height, cosmetic space and anchor position. It
 * raises LayoutUpdated and records master and slave links by moniker.
 */
using System;
using System.Collections.Generic;
using OblaLio.Xml.Serialization;


namespace OblaLio.Annotations
{
    public interface IAnnotationDef : IDefinition, ICloneable, IHasLayerDef, IHasMasterColorDef,
        IHasModifiableMasterVisibilityDef, IHasMasterVisibilityDef, IHasVisibilityDef, IHasLockingDef, IHasLineWeightDef
    {
        IAnnotation GetEvaluation(IEvalContext context);

        IEvaluatedAnnotationFrame EvaluatedFrame { get; set; }

        /// <summary>
        /// This is a separate entry point from the EvaluatedFrame setter, and its name states that
        /// it skips the backup.
        /// </summary>
        void SetEvaluatedFrameWithoutBackup(IEvaluatedAnnotationFrame frame);

        double Width { get; set; }

        double Height { get; set; }

        void UpdateAnnotationLayout();

        event EventHandler LayoutUpdated;

        CosmeticSpaceType CosmeticSpace { get; set; }

        AnchorPosition AnchorPosition { get; set; }

        void Backup();

        /// <summary>
        /// Attach takes the master moniker, the slave definition and the slave moniker. Detach
        /// takes only the slave, and TryGetMaster reports through its result whether a master
        /// moniker exists.
        /// </summary>
        void Attach(IMoniker<IAnnotation> masterMoniker, IAnnotationDef slave, IMoniker<IAnnotation> slaveMoniker);
        void Detach(IAnnotationDef slave, IMoniker<IAnnotation> slaveMoniker);
        bool TryGetMaster(out IMoniker<IAnnotation> masterMoniker);
        IEnumerable<IMoniker<IAnnotation>> SlavesMonikers { get; }
    }
}
