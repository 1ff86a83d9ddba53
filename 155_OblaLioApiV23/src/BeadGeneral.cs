using OblaLio.Api.V23.Geometry;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.SheetMetal;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// The occurrence view of a bead inside an assembly, built by the Creator below for
    /// ISheetMetalBeadOcc.
    /// </summary>
    internal class BeadGeneral : SheetMetalFeatureGeneral, IBead
    {
        internal BeadGeneral(ISheetMetalBeadOcc subject)
            : base(subject)
        {

        }

        private ISheetMetalBeadOcc Subject
        {
            // The cast to the occurrence type holds because this wrapper is only built from
            // ISheetMetalBeadOcc.
            get { return (ISheetMetalBeadOcc)Unwrap("this", this); }
        }

        internal static new ISheetMetalBead Unwrap(string argName, IBead wrapper)
        {
            return (ISheetMetalBead)SheetMetalFeatureGeneral.Unwrap(argName, wrapper);
        }

        public Moniker<IBead> Moniker
        {
            get { return Moniker<IBead>.GetMoniker(Subject); }
        }

        public new IBead Original
        {
            get { return (IBead)base.Original; }
        }

        public new Bead Master
        {
            get { return (Bead)base.Master; }
        }

        public new IBead GetOccurrence(IList<Instance> instancePath)
        {
            return (IBead)base.GetOccurrence(instancePath);
        }

        public new IBead GetOccurrence(Instance instance)
        {
            return (IBead)base.GetOccurrence(instance);
        }

        public new IBead GetOccurrence(IDocObject companionOcc)
        {
            return (IBead)base.GetOccurrence(companionOcc);
        }

        /// <inheritdoc />
        public ICollection<ITrimmedCurve> Path
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    delegate
                    {
                        // The path is read from the occurrence subject, so its curves are not
                        // taken from the master the way the joggle occurrence values are.
                        return TrimmedCurve.Wrap(Subject.Path);
                    });
            }
        }

        [Extension(typeof(ISheetMetalBeadOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // Registered for ISheetMetalBeadOcc, so every bead occurrence evaluation is
                // wrapped as a BeadGeneral.
                return new BeadGeneral((ISheetMetalBeadOcc)subject);
            }
        }
    }
}
