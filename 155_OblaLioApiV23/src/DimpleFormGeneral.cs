using SCG = System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.SheetMetal;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Dimple form as seen through an assembly occurrence; it reads its height from the master.
    /// </summary>
    internal class DimpleFormGeneral : SheetMetalFormGeneral, IDimpleForm
    {
        internal DimpleFormGeneral(ISheetMetalFormOcc subject) : base(subject)
        {
        }

        internal new ISheetMetalFormOcc RawSubject
        {
            get { return (OblaLio.SheetMetal.ISheetMetalFormOcc) base.RawSubject; }
        }

        private ISheetMetalFormOcc Subject
        {
            // The cast relies on the Creator below wrapping only occurrence subjects.
            get { return (ISheetMetalFormOcc)Unwrap("this", this); }
        }

        internal new static IDimpleForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject)
        {
            // The cast fails if the subject is not wrapped as a dimple form.
            return (IDimpleForm)SheetMetalFormGeneral.Wrap(subject);
        }

        internal new static SCG::ICollection<IDimpleForm> Wrap(SCG::ICollection<OblaLio.SheetMetal.ISheetMetalForm> subjects)
        {
            return CollectionHelper.ToArray<OblaLio.SheetMetal.ISheetMetalForm, IDimpleForm>(subjects, Wrap);
        }

        internal new static SCG::IList<IDimpleForm> Wrap(SCG::IList<OblaLio.SheetMetal.ISheetMetalForm> subjects)
        {
            return CollectionHelper.ToArray<OblaLio.SheetMetal.ISheetMetalForm, IDimpleForm>(subjects, Wrap);
        }

        internal new static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, IDimpleForm wrapper)
        {
            return SheetMetalFormGeneral.Unwrap(argName, wrapper);
        }

        internal new static SCG::ICollection<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, SCG::ICollection<IDimpleForm> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(IDimpleForm wrapper) { return Unwrap(argName, wrapper); });
        }

        internal new static SCG::IList<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, SCG::IList<IDimpleForm> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(IDimpleForm wrapper) { return Unwrap(argName, wrapper); });
        }

        /// <summary>
        /// Registered for occurrence subjects, so dimple occurrences wrap as this type.
        /// </summary>
        [Extension(typeof(ISheetMetalFormOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DimpleFormGeneral((ISheetMetalFormOcc)subject);
            }
        }

        public Moniker<IDimpleForm> Moniker
        {
            get { return Moniker<IDimpleForm>.GetMoniker(Subject); }
        }

        /// <summary>
        /// Casts the base result; the cast assumes the original is itself a dimple form.
        /// </summary>
        new public IDimpleForm Original
        {
            get { return (IDimpleForm)base.Original; }
        }

        new public DimpleForm Master
        {
            get { return (DimpleForm)base.Master; }
        }

        public IDimpleForm GetOccurrence(SCG::IList<Instance> instancePath)
        {
            return (IDimpleForm)base.GetOccurrence(instancePath);
        }

        public IDimpleForm GetOccurrence(Instance instance)
        {
            return (IDimpleForm)base.GetOccurrence(instance);
        }

        public IDimpleForm GetOccurrence(IDocObject companionOcc)
        {
            return (IDimpleForm)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// The copy is done by the base class and cast back to the dimple interface.
        /// </summary>
        public IDimpleForm Copy(IDesignFace substrate, Geometry.Frame frame)
        {
            return (IDimpleForm)base.Copy(substrate, frame);
        }

        public double Height
        {
            // Every occurrence reports the master's height.
            get { return Master.Height; }
        }
    }
}
