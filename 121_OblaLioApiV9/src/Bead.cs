using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A sheet-metal bead: a raised rib pressed along a path on a face.
    /// </summary>
    public class Bead : SheetMetalFeature, IBead
    {
        internal Bead(OblaLio.SheetMetal.ISheetMetalBead subject) : base(subject) { }

        OblaLio.SheetMetal.ISheetMetalBead Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static Bead Wrap(OblaLio.SheetMetal.ISheetMetalBead subject)
        {
            // The cast holds while the ISheetMetalBead creator below returns a Bead.
            return (Bead)SheetMetalFeature.Wrap(subject);
        }

        internal static ICollection<Bead> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalBead> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<Bead> Wrap(IList<OblaLio.SheetMetal.ISheetMetalBead> subjects)
        {
            return CollectionHelper.ToArray((ICollection<OblaLio.SheetMetal.ISheetMetalBead>)subjects, Wrap);
        }

        internal static OblaLio.SheetMetal.ISheetMetalBead Unwrap(string argName, Bead wrapper)
        {
            return (OblaLio.SheetMetal.ISheetMetalBead)SheetMetalFeature.Unwrap(argName, wrapper);
        }

        #endregion

        #region IBead Members

        public new Moniker<Bead> Moniker { get { return Moniker<Bead>.GetMoniker(Subject); } }

        Moniker<IBead> IBead.Moniker { get { return Moniker<IBead>.GetMoniker(Subject); } }

        Bead IBead.Master { get { return this; } }

        IBead IBead.Original { get { return null; } }

        public new IBead GetOccurrence(IList<Instance> instancePath) { return (IBead)base.GetOccurrence(instancePath); }

        public new IBead GetOccurrence(Instance instance) { return (IBead)base.GetOccurrence(instance); }

        public new IBead GetOccurrence(IDocObject companionOcc) { return (IBead)base.GetOccurrence(companionOcc); }

        #endregion

        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalBead))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new Bead((OblaLio.SheetMetal.ISheetMetalBead)subject);
            }
        }
    }
}
