using OblaLio.Geometry;

namespace OblaLio
{
   /// <summary>
   /// Represents a special line segment that is not stored directly in an evaluation, but rather determined by other evaluations in the document.
   /// </summary>
   public interface IDerivedLineSegment
   {
      /// <summary>
      /// The starting point for this line segment.
      /// </summary>
      IDerivedPointGeometry StartPoint { get; }

      /// <summary>
      /// The ending point for this line segment.
      /// </summary>
      IDerivedPointGeometry EndPoint { get; }

      /// <summary>
      /// For a given point, get a DPG that will evaluate just to that point.
      /// </summary>
      /// <param name="point">The point to get a DPG for.</param>
      /// <param name="context">The context to create the DPG in.</param>
      /// <param name="forcePaperSpace">True to force this derived point to be in paper space, false to only use paper space if required.  Some users (such as CenterLine replacement) will only work in model space, setting this to false increases the chance success.</param>
      /// <param name="result">Output.  If the method return true, the result that will evaluate to that point.  Otherwise an unspecified dpg.</param>
      /// <returns>True if the point is on the line represented by this segment, false otherwise.</returns>
      bool TryGetPoint(Point3D point, IEvalContext context, bool forcePaperSpace, out IDerivedPointGeometry result);
   }
}
