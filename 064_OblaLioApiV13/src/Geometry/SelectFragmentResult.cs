using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V13.Geometry
{
    /// <summary>
    /// The result of a selection of a fragment in SelectFragment.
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
            : this(TrimmedCurve.Wrap(selectedFragment), TrimmedCurve.Wrap(otherFragments), TrimmedCurve.Wrap(startCut), TrimmedCurve.Wrap(endCut))
        { }

        /// <summary>
        /// Creates a new, immutable <see cref="SelectFragmentResult"/>.
        /// </summary>
        public SelectFragmentResult(ITrimmedCurve selectedFragment, ICollection<ITrimmedCurve> otherFragments, ITrimmedCurve startCut, ITrimmedCurve endCut)
        {
            this.selectedFragment = selectedFragment;
            this.otherFragments = otherFragments.ToArray();
            this.startCut = startCut;
            this.endCut = endCut;
        }

        /// <summary>The split fragment that the selection matched.</summary>
        public ITrimmedCurve SelectedFragment { get { return selectedFragment; } }

        /// <summary>The other split fragments.</summary>
        public ICollection<ITrimmedCurve> OtherFragments { get { return otherFragments; } }

        /// <summary>The cut at the start of the selected fragment; null if the fragment is the first.</summary>
        public ITrimmedCurve StartCut { get { return startCut; } }

        /// <summary>The cut at the end of the selected fragment; null if the fragment is the last.</summary>
        public ITrimmedCurve EndCut { get { return endCut; } }
    }
}
