using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.SheetMetal;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A hem seen through an occurrence; Style reads and writes go to the master hem, so a change
    /// reaches every occurrence.
    /// </summary>
    internal class HemBendGeneral : BendGeneral, IHemBend
    {
        internal HemBendGeneral(ISheetMetalHemOcc subject) : base(subject) { }

        internal new ISheetMetalHemOcc RawSubject { get { return (ISheetMetalHemOcc)base.RawSubject; } }

        ISheetMetalHemOcc Subject { get { return (ISheetMetalHemOcc)Unwrap("this", this); } }

        #region Static Members

        internal static IHemBend Wrap(ISheetMetalHem subject)
        {
            return (IHemBend)BendGeneral.Wrap(subject);
        }

        internal static ICollection<IHemBend> Wrap(ICollection<ISheetMetalHem> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<IHemBend> Wrap(IList<ISheetMetalHem> subjects)
        {
            return CollectionHelper.ToArray((ICollection<ISheetMetalHem>)subjects, Wrap);
        }

        internal static ISheetMetalHem Unwrap(string argName, IHemBend wrapper)
        {
            return (ISheetMetalHem)BendGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        #region IHemBend Members

        public new Moniker<IHemBend> Moniker { get { return Moniker<IHemBend>.GetMoniker(Subject); } }

        public new IHemBend Original { get { return (IHemBend)base.Original; } }

        public new HemBend Master { get { return (HemBend)base.Master; } }

        public new IHemBend GetOccurrence(IList<Instance> instancePath) { return (IHemBend)base.GetOccurrence(instancePath); }

        public new IHemBend GetOccurrence(Instance instance) { return (IHemBend)base.GetOccurrence(instance); }

        public new IHemBend GetOccurrence(IDocObject companionOcc) { return (IHemBend)base.GetOccurrence(companionOcc); }

        public HemStyle Style
        {
            get { return Master.Style; }
            set { Master.Style = value; }
        }

        #endregion

        /// <summary>
        /// Builds the occurrence wrapper; SheetMetalFeatureGeneral's creator hands hem occurrences
        /// to it.
        /// </summary>
        [Extension(typeof(ISheetMetalHemOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new HemBendGeneral((ISheetMetalHemOcc)subject);
            }
        }
    }
}
