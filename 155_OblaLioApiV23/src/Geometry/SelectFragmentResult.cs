using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// The fragment of a curve selected between cuts, the other fragments, and the cuts that bound
    /// the selected fragment at its start and end (null where none does).
    /// </summary>
    [Serializable]
    public class SelectFragmentResult
    {
        readonly ITrimmedCurve selectedFragment;
        readonly ITrimmedCurve[] otherFragments;
        readonly ITrimmedCurve startCut;
        readonly ITrimmedCurve endCut;

        internal SelectFragmentResult(
            OblaLio.Geometry.ITrimmedCurve selectedFragment,
            ICollection<OblaLio.Geometry.ITrimmedCurve> otherFragments,
            OblaLio.Geometry.ITrimmedCurve startCut,
            OblaLio.Geometry.ITrimmedCurve endCut)
        {
            this.selectedFragment = TrimmedCurve.Wrap(selectedFragment);
            this.otherFragments = TrimmedCurve.Wrap(otherFragments).ToArray();
            this.startCut = TrimmedCurve.Wrap(startCut);
            this.endCut = TrimmedCurve.Wrap(endCut);
        }

        public ITrimmedCurve SelectedFragment => selectedFragment;

        public ICollection<ITrimmedCurve> OtherFragments => otherFragments;

        public ITrimmedCurve StartCut => startCut;

        public ITrimmedCurve EndCut => endCut;
    }
}
