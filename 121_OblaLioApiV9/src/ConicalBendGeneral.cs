using System.Collections.Generic;

using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A conical bend seen through an occurrence. SheetMetalFeatureGeneral's creator hands an
    /// occurrence bend to it when the master bend is conical.
    /// </summary>
    internal class ConicalBendGeneral : AxialBendGeneral, IConicalBend
    {
        internal ConicalBendGeneral(OblaLio.SheetMetal.ISheetMetalJunctionOcc subject) : base(subject) { }

        OblaLio.SheetMetal.ISheetMetalJunctionOcc Subject { get { return (OblaLio.SheetMetal.ISheetMetalJunctionOcc)Unwrap("this", this); } }

        #region Static Members

        internal static new IConicalBend Wrap(OblaLio.SheetMetal.ISheetMetalJunction subject)
        {
            return (IConicalBend)AxialBendGeneral.Wrap(subject);
        }

        internal static OblaLio.SheetMetal.ISheetMetalJunction Unwrap(string argName, IConicalBend wrapper)
        {
            return AxialBendGeneral.Unwrap(argName, (IAxialBend)wrapper);
        }

        #endregion

        #region IConicalBend Members

        public new Moniker<IConicalBend> Moniker { get { return Moniker<IConicalBend>.GetMoniker(Subject); } }

        public new IConicalBend Original { get { return (IConicalBend)base.Original; } }

        public new ConicalBend Master { get { return (ConicalBend)base.Master; } }

        public new IConicalBend GetOccurrence(IList<Instance> instancePath) { return (IConicalBend)base.GetOccurrence(instancePath); }

        public new IConicalBend GetOccurrence(Instance instance) { return (IConicalBend)base.GetOccurrence(instance); }

        public new IConicalBend GetOccurrence(IDocObject companionOcc) { return (IConicalBend)base.GetOccurrence(companionOcc); }

        #endregion

        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalJunctionOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new ConicalBendGeneral((OblaLio.SheetMetal.ISheetMetalJunctionOcc)subject);
            }
        }
    }
}
