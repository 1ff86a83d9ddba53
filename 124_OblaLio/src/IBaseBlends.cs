using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Base interface for all types of blends.
    /// </summary>
    public interface IBaseBlends<TBlends> : IHasChildrenBlends<TBlends>, ICloneableBlends<TBlends> where TBlends : class, IBaseBlends<TBlends>
    {
        /// <summary>
        /// Type of fillets.
        /// </summary>
        BlendType BlendType { get; }

        /// <summary>
        /// Signed Rad or Dist
        /// </summary>
        double SignedRadOrDist { get; }

        /// <summary>
        /// Determines if this blend is removed from the parent.
        /// </summary>
        bool IsRemoved { get; set; }

        /// <summary>
        /// Try to apply this entity (and its descendants if any) on the nominal form.
        /// </summary>
        /// <param name="form">Nominal form to apply on.</param>
        /// <param name="tracker"><see cref="IReusableLabelTracker"/> to track evaluated list of body labels.</param>
        /// <returns>true if there's any changes to the nominal form; otherwise, false.</returns>
        bool Apply(INominalForm form, IReusableLabelTracker tracker);

        /// <summary>
        /// Delete the evaluated blends on the evaluated bodies.
        /// </summary>
        /// <param name="tracker">Contains <see cref="ILabelPair{TNominal,TEvaluated}"/> for datum blends;
        /// otherwise, null.</param>
        /// <param name="status"><see cref="IModelerStatus"/> to track success or failure.</param>
        /// <returns>True if everything is successful</returns>
        bool Delete(IReusableLabelTracker tracker, IModelerStatus status);
    }
}
