using System.Collections.Generic;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Occurrence wrapper for conical bends; master junctions get ConicalBend through its own
    /// creator.
    /// </summary>
    internal class ConicalBendGeneral : AxialBendGeneral, IConicalBend
    {
        internal ConicalBendGeneral(OblaLio.SheetMetal.ISheetMetalJunctionOcc subject)
            : base(subject)
        {
        }

        private OblaLio.SheetMetal.ISheetMetalJunctionOcc Subject
        {
            get { return (OblaLio.SheetMetal.ISheetMetalJunctionOcc) AxialBendGeneral.Unwrap("this", (IAxialBend) this); }
        }

        public new Moniker<IConicalBend> Moniker
        {
            get { return Moniker<IConicalBend>.GetMoniker(Subject); }
        }

        public new IConicalBend Original
        {
            get { return (IConicalBend) base.Original; }
        }

        public new ConicalBend Master
        {
            get { return (ConicalBend) base.Master; }
        }

        public new IConicalBend GetOccurrence(IList<Instance> instancePath)
        {
            return (IConicalBend) base.GetOccurrence(instancePath);
        }

        public new IConicalBend GetOccurrence(Instance instance)
        {
            return (IConicalBend) base.GetOccurrence(instance);
        }

        public new IConicalBend GetOccurrence(IDocObject companionOcc)
        {
            return (IConicalBend) base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Occurrence junctions get the general wrapper.
        /// </summary>
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalJunctionOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new ConicalBendGeneral((OblaLio.SheetMetal.ISheetMetalJunctionOcc) subject);
            }
        }
    }
}
