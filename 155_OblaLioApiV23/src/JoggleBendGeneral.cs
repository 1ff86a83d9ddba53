using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SheetMetal;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// The occurrence view of a joggle inside an assembly; its values are read from, and written
    /// to, the master joggle.
    /// </summary>
    internal class JoggleBendGeneral : BendGeneral, IJoggleBend
    {
        internal JoggleBendGeneral(ISheetMetalJoggleOcc subject)
            : base(subject)
        {

        }

        internal new ISheetMetalJoggleOcc RawSubject
        {
            get { return (ISheetMetalJoggleOcc)base.RawSubject; }
        }

        private ISheetMetalJoggleOcc Subject
        {
            // The unwrapped value is the occurrence subject, so the cast to ISheetMetalJoggleOcc
            // holds for wrappers made by the Creator below.
            get { return (ISheetMetalJoggleOcc)JoggleBendGeneral.Unwrap("this", this); }
        }
        internal static new IJoggleBend Wrap(ISheetMetalJoggle subject)
        {
            return (IJoggleBend)BendGeneral.Wrap(subject);
        }

        internal static ICollection<IJoggleBend> Wrap(ICollection<ISheetMetalJoggle> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<IJoggleBend> Wrap(IList<ISheetMetalJoggle> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new ISheetMetalJoggle Unwrap(string argName, IJoggleBend wrapper)
        {
            return (ISheetMetalJoggle)BendGeneral.Unwrap(argName, wrapper);
        }

        internal static ICollection<ISheetMetalJoggle> Unwrap(string argName, ICollection<IJoggleBend> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<ISheetMetalJoggle> Unwrap(string argName, IList<IJoggleBend> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        public Moniker<IJoggleBend> Moniker
        {
            get { return Moniker<IJoggleBend>.GetMoniker(Subject); }
        }

        public new IJoggleBend Original
        {
            // Returns the wrapper this occurrence comes from, cast to the joggle interface.
            get { return (IJoggleBend)base.Original; }
        }

        public new JoggleBend Master
        {
            get { return (JoggleBend)base.Master; }
        }

        public new IJoggleBend GetOccurrence(IList<Instance> instancePath)
        {
            return (IJoggleBend)base.GetOccurrence(instancePath);
        }

        public new IJoggleBend GetOccurrence(Instance instance)
        {
            return (IJoggleBend)base.GetOccurrence(instance);
        }

        public new IJoggleBend GetOccurrence(IDocObject companionOcc)
        {
            return (IJoggleBend)base.GetOccurrence(companionOcc);
        }

        /// <inheritdoc />
        public JoggleAngles Angles
        {
            // Angles and height come from the master joggle, so they describe the part definition
            // and not the occurrence's placement.
            get { return Master.Angles; }
        }

        /// <inheritdoc />
        public double? Height
        {
            get { return Master.Height; }
        }

        [Extension(typeof(ISheetMetalJoggleOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // Registered for ISheetMetalJoggleOcc, so joggle occurrences get this wrapper and
                // masters get JoggleBend.
                return new JoggleBendGeneral((ISheetMetalJoggleOcc)subject);
            }
        }
    }
}
