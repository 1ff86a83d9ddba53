using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.SheetMetal;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A gusset seen through an occurrence: its style is the master's.
    /// </summary>
    internal class GussetGeneral : SheetMetalFeatureGeneral, IGusset
    {
        internal GussetGeneral(ISheetMetalGussetOcc subject) : base(subject) { }

        internal new ISheetMetalGussetOcc RawSubject { get { return (ISheetMetalGussetOcc)base.RawSubject; } }

        ISheetMetalGussetOcc Subject { get { return (ISheetMetalGussetOcc)Unwrap("this", (IGusset)this); } }

        #region Static Members

        internal static new IGusset Wrap(ISheetMetalGusset subject)
        {
            return (IGusset)SheetMetalFeatureGeneral.Wrap(subject);
        }

        internal static ISheetMetalGusset Unwrap(string argName, IGusset wrapper)
        {
            return (ISheetMetalGusset)SheetMetalFeatureGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        #region IGusset Members

        public new Moniker<IGusset> Moniker { get { return Moniker<IGusset>.GetMoniker(Subject); } }

        public new IGusset Original { get { return (IGusset)base.Original; } }

        public new Gusset Master { get { return (Gusset)base.Master; } }

        public new IGusset GetOccurrence(IList<Instance> instancePath) { return (IGusset)base.GetOccurrence(instancePath); }

        public new IGusset GetOccurrence(Instance instance) { return (IGusset)base.GetOccurrence(instance); }

        public new IGusset GetOccurrence(IDocObject companionOcc) { return (IGusset)base.GetOccurrence(companionOcc); }

        public GussetStyle Style
        {
            get { return Master.Style; }
            set { Master.Style = value; }
        }

        #endregion

        [Extension(typeof(ISheetMetalGussetOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new GussetGeneral((ISheetMetalGussetOcc)subject);
            }
        }
    }
}
