namespace OblaLio.Api.V23
{
    using OblaLio.Collections;
    using OblaLio.SheetMetal;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Occurrence wrapper for a corner relief seen through an instance path. All data and edits
    /// delegate to the master, so setting a property here changes every occurrence.
    /// </summary>
    internal class SheetMetalCornerGeneral : SheetMetalFeatureGeneral, ISheetMetalCorner
    {
        internal SheetMetalCornerGeneral(OblaLio.SheetMetal.ISheetMetalCornerReliefOcc subject) : base(subject)
        {
        }

        internal static OblaLio.SheetMetal.ISheetMetalCornerRelief Unwrap(string argName, ISheetMetalCorner wrapper) =>
            ((OblaLio.SheetMetal.ISheetMetalCornerRelief) SheetMetalFeatureGeneral.Unwrap(argName, wrapper));

        public Moniker<ISheetMetalCorner> Moniker =>
            Moniker<ISheetMetalCorner>.GetMoniker(this.Subject);

        public SheetMetalCorner Master =>
            ((SheetMetalCorner) base.Master);

        public ISheetMetalCorner Original =>
            ((OblaLio.Api.V23.ISheetMetalCorner) base.Original);

        /// <summary>
        /// Casts to the occurrence type. This holds because the Creator only builds this class for
        /// ISheetMetalCornerReliefOcc subjects.
        /// </summary>
        private OblaLio.SheetMetal.ISheetMetalCornerReliefOcc Subject =>
            ((OblaLio.SheetMetal.ISheetMetalCornerReliefOcc) Unwrap("this", (ISheetMetalCorner) this));

        public ISheetMetalCorner GetOccurrence(IList<Instance> instancePath) =>
            ((ISheetMetalCorner) base.GetOccurrence(instancePath));

        public ISheetMetalCorner GetOccurrence(Instance instance) =>
            ((ISheetMetalCorner) base.GetOccurrence(instance));

        public ISheetMetalCorner GetOccurrence(IDocObject companionOcc) =>
            ((ISheetMetalCorner) base.GetOccurrence(companionOcc));

        /// <summary>
        /// Master bends are mapped into this occurrence's context, so the caller gets bends in the
        /// same instance path as this corner.
        /// </summary>
        public ICollection<IAxialBend> Bends =>
            (from bend in this.Master.Bends select bend.GetOccurrence(this)).ToArray<IAxialBend>();

        public CornerRelief Relief
        {
            get => 
                this.Master.Relief;
            set
            {
                // Writes to the shared master definition, not just this occurrence.
                this.Master.Relief = value;
            }
        }

        public CornerReliefPlacement Placement
        {
            get => 
                this.Master.Placement;
            set
            {
                this.Master.Placement = value;
            }
        }

        public bool Is2D
        {
            get => 
                this.Master.Is2D;
            set
            {
                this.Master.Is2D = value;
            }
        }

        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalCornerReliefOcc))]
        internal class Creator : WrapperCreator<OblaLio.IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(OblaLio.IEvaluation subject) =>
                new SheetMetalCornerGeneral((OblaLio.SheetMetal.ISheetMetalCornerReliefOcc) subject);
        }
    }
}
