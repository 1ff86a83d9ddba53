using System.Collections.Generic;

namespace OblaLio
{
   /// <summary>
   /// Represents curve topology sub-entity or extremity point (vertex) in a design body
   /// </summary>
   public interface IEdgePoint : ISegmentPoint, OblaLio.Geometry.ICurveEvaluation,
      IHasLinkedColor, IHasColor, IGeometric, IEvaluation, IDeleteStateProvider, IClip,
      IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>,
      OblaLio.Geometry.IBoundedSpatial, IHasMoniker<ISegmentPoint>, IHasMoniker<IEdgePoint>
   {
      /// <summary>
      /// Gets the moniker of this point
      /// </summary>
      new IMoniker<IEdgePoint> Moniker { get; }

      /// <summary>
      /// Gets the target moniker of this geometry object.
      /// </summary>
      /// <param name="sourceContext">The context the user is at.</param>
      new IMoniker<IEdgePoint> GetTargetMoniker(IEvalContext sourceContext);

      /// <summary>
      /// Gets the parent edge of this point.
      /// </summary>
      new IDesignEdge Parent { get; set; }

      /// <summary>
      /// Gets a collection of adjacent faces.
      /// </summary>
      System.Collections.Generic.ICollection<IDesignFace> AdjacentFaces { get; }

      /// <summary>
      /// Gets a collection of adjacent edges.
      /// </summary>
      System.Collections.Generic.ICollection<IDesignEdge> AdjacentEdges { get; }
   }
}
