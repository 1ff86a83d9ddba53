using System;
using System.Collections.Generic;
using ScriptFoundation;
using OblaLio.Collections;

namespace OblaLio.Api.V19.Geometry
{
  /// <summary>
  /// The result of a selection of a fragment in SplitFragments.
  /// </summary>
  [Serializable]
  public class SelectFragmentResult
  {
    readonly ITrimmedCurve selectedFragment;
    readonly ITrimmedCurve[] otherFragments;
    readonly ITrimmedCurve startCut;
    readonly ITrimmedCurve endCut;

    /// <summary>
    /// Wraps the raw modeler fragments and cuts, then delegates to the public constructor.
    /// </summary>
    internal SelectFragmentResult(
      OblaLio.Geometry.ITrimmedCurve selectedFragment,
      ICollection<OblaLio.Geometry.ITrimmedCurve> otherFragments,
      OblaLio.Geometry.ITrimmedCurve startCut,
      OblaLio.Geometry.ITrimmedCurve endCut)
      : this(TrimmedCurve.Wrap(selectedFragment), TrimmedCurve.Wrap(otherFragments), TrimmedCurve.Wrap(startCut), TrimmedCurve.Wrap(endCut))
    { }

    /// <summary>
    /// Creates a new, immutable <see cref = "SelectFragmentResult" />
    /// </summary>
    public SelectFragmentResult(ITrimmedCurve selectedFragment, ICollection<ITrimmedCurve> otherFragments, ITrimmedCurve startCut, ITrimmedCurve endCut)
    {
      // The other fragments are copied into an array, so later changes to the caller's collection
      // are not seen. The input must not be null.
      this.selectedFragment = selectedFragment;
      this.otherFragments = otherFragments.ToArray();
      this.startCut = startCut;
      this.endCut = endCut;
    }

    /// <summary>
    /// The split fragment that the selection matched.
    /// </summary>
    public ITrimmedCurve SelectedFragment => selectedFragment;

    /// <summary>
    /// The set of other split fragments. They make up the whole curve that the selection
    /// was made on.
    /// </summary>
    public ICollection<ITrimmedCurve> OtherFragments => otherFragments;

    /// <summary>
    /// Geometry that is equivalent to the cut made at the start of the selected fragment. If null,
    /// the fragment is the first.
    /// </summary>
    public ITrimmedCurve StartCut => startCut;

    /// <summary>
    /// Geometry that is equivalent to the cut made at the end of the selected fragment. If null,
    /// the fragment is the last.
    /// </summary>
    public ITrimmedCurve EndCut => endCut;
  }
}
