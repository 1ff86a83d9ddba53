using OblaLio.Geometry;

namespace OblaLio.Drawing
{
    /// <summary>
    /// IBrokenViewCutOrientation is an evaluation of a Broken View's orientation, currently used to preserve the Vertical or
    /// Horizontal alignment orientation if and when it is used as a base view for a broken view.
    /// </summary>
    public interface IBrokenViewCutOrientation : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IBrokenViewCutOrientation>
    {
        /// <summary>
        /// Typed moniker for this orientation.
        /// </summary>
        IMoniker<IBrokenViewCutOrientation> Moniker { get; }
        /// <summary>
        /// Moniker for this orientation as seen from the given source context.
        /// </summary>
        IMoniker<IBrokenViewCutOrientation> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// Definition this evaluation was produced from.
        /// </summary>
        IBrokenViewCutOrientationDef Definition
        { get; }

        /// <summary>
        /// Returns false when no alignment line can be found; the line is then not valid to use.
        /// </summary>
        bool TryGetAlignmentDirection(Matrix transToPaper, out ILine line);
    }
}
