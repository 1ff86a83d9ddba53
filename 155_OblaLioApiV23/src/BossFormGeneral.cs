using SCG = System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.SheetMetal;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Boss form as seen through an assembly occurrence; dimensions come from the master form.
    /// </summary>
    internal class BossFormGeneral : SheetMetalFormGeneral, IBossForm
    {
        internal BossFormGeneral(ISheetMetalFormOcc subject) : base(subject)
        {
        }

        internal new ISheetMetalFormOcc RawSubject
        {
            get { return (OblaLio.SheetMetal.ISheetMetalFormOcc) base.RawSubject; }
        }

        private ISheetMetalFormOcc Subject
        {
            // The cast assumes the unwrapped object is an occurrence, which the Creator below
            // guarantees for wrappers it makes.
            get { return (ISheetMetalFormOcc)Unwrap("this", this); }
        }

        internal new static IBossForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject)
        {
            // The cast fails if the subject is not wrapped as a boss form.
            return (IBossForm)SheetMetalFormGeneral.Wrap(subject);
        }

        internal new static SCG::ICollection<IBossForm> Wrap(SCG::ICollection<OblaLio.SheetMetal.ISheetMetalForm> subjects)
        {
            return CollectionHelper.ToArray<OblaLio.SheetMetal.ISheetMetalForm, IBossForm>(subjects, Wrap);
        }

        internal new static SCG::IList<IBossForm> Wrap(SCG::IList<OblaLio.SheetMetal.ISheetMetalForm> subjects)
        {
            return CollectionHelper.ToArray<OblaLio.SheetMetal.ISheetMetalForm, IBossForm>(subjects, Wrap);
        }

        internal new static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, IBossForm wrapper)
        {
            return SheetMetalFormGeneral.Unwrap(argName, wrapper);
        }

        internal new static SCG::ICollection<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, SCG::ICollection<IBossForm> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(IBossForm wrapper) { return Unwrap(argName, wrapper); });
        }

        internal new static SCG::IList<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, SCG::IList<IBossForm> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(IBossForm wrapper) { return Unwrap(argName, wrapper); });
        }

        /// <summary>
        /// Registered for occurrence subjects, so occurrences wrap as this type and masters as
        /// BossForm.
        /// </summary>
        [Extension(typeof(ISheetMetalFormOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new BossFormGeneral((ISheetMetalFormOcc)subject);
            }
        }

        public Moniker<IBossForm> Moniker
        {
            get { return Moniker<IBossForm>.GetMoniker(Subject); }
        }

        new public IBossForm Original
        {
            get { return (IBossForm)base.Original; }
        }

        new public BossForm Master
        {
            get { return (BossForm)base.Master; }
        }

        public IBossForm GetOccurrence(SCG::IList<Instance> instancePath)
        {
            return (IBossForm)base.GetOccurrence(instancePath);
        }

        public IBossForm GetOccurrence(Instance instance)
        {
            return (IBossForm)base.GetOccurrence(instance);
        }

        public IBossForm GetOccurrence(IDocObject companionOcc)
        {
            return (IBossForm)base.GetOccurrence(companionOcc);
        }

        public IBossForm Copy(IDesignFace substrate, Geometry.Frame frame)
        {
            return (IBossForm)base.Copy(substrate, frame);
        }

        public double Height
        {
            // Read from the master, so every occurrence reports the master's dimensions.
            get { return Master.Height; }
        }

        public double InnerRadius
        {
            get { return Master.InnerRadius; }
        }
    }
}
