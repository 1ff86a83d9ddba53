using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// Represents an object that has boundaries and can compute its bounding box.
    /// </summary>
    [ScriptIntellisenseUsage(UsageFilter.Scripting)]
    public interface IBounded
    {
        /// <summary>
        /// Compute the bounding box for the object.
        /// </summary>
        /// <param name="trans">
        /// Transformation applied to the points of the object when computing the bounding box.
        /// </param>
        [ScriptIntellisenseUsage(UsageFilter.All)]
        Box GetBoundingBox(Matrix trans);

        /// <summary>
        /// Compute the bounding box for the object.
        /// </summary>
        /// <param name="trans">
        /// Transformation applied to the points of the object when computing the bounding box.
        /// </param>
        /// <param name="tight">
        /// If <c>true</c>, the tightest possible bounding box should be computed.
        /// </param>
        [ScriptIntellisenseUsage(UsageFilter.All)]
        Box GetBoundingBox(Matrix trans, bool tight);

        /// <summary>
        /// Returns a point on the <see cref="Box"/> surface that is the extreme point
        /// along the specified bounding box axes directions.
        /// </summary>
        /// <param name="dirA">One of bounding box axes directions.</param>
        /// <param name="dirB">One of bounding box axes directions.</param>
        /// <param name="dirC">One of bounding box axes directions.</param>
        /// <remarks>
        /// The <paramref name="dirA"/>, <paramref name="dirB"/> and <paramref name="dirC"/> must be
        /// unique values of <see cref="Direction.DirX"/>, <see cref="Direction.DirY"/> and <see cref="Direction.DirZ"/>.
        /// </remarks>
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC);
    }
}
