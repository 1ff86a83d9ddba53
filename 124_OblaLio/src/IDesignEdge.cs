using System.Collections.Generic;

namespace OblaLio
{
   /// <summary>
   /// Represents curve topology object in a design body
   /// </summary>
   public interface IDesignEdge : ISegment, IGeometric, IEvaluation, IDeleteStateProvider,
      IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IBoundedGeometric,
      IHasMoniker<IBoundedGeometric>, OblaLio.Geometry.IBoundedSpatial, IHasMoniker<ISegment>,
      IHasMoniker<IDesignEdge>
   {
      /// <summary>
      /// The moniker of this edge.
      /// </summary>
      new IMoniker<IDesignEdge> Moniker { get; }

      /// <summary>
      /// Gets the target moniker of this geometry object.
      /// </summary>
      /// <param name="sourceContext">The context the user is at.</param>
      new IMoniker<IDesignEdge> GetTargetMoniker(IEvalContext sourceContext);

      /// <summary>
      /// Parent body of this edge.
      /// </summary>
      IDesignBody Parent { get; }

      /// <summary>
      /// Gets an edge point that represents the given point on an edge
      /// </summary>
      /// <param name="point">The point of interest.</param>
      /// <exception cref="System.ArgumentException"><paramref name="point">point</paramref> is not on the edge</exception>
      IEdgePoint GetCurvePoint(OblaLio.Geometry.Point3D point);

      /// <summary>
      /// Gets an edge point that represents the given point on an edge
      /// </summary>
      /// <param name="curveEval"> Point on curve</param>
      /// <exception cref="System.ArgumentException"><paramref name="curveEval">curveEval</paramref> is not a curve</exception>
      IEdgePoint GetCurvePoint(OblaLio.Geometry.ITrimmedCurveEvaluation curveEval);

      /// <summary>
      /// Returns the ends
      /// </summary>
      /// <returns>The list of vertices on the edge, from start to end.</returns>
      System.Collections.Generic.ICollection<IEdgePoint> GetEndPoints();

      /// <summary>
      /// Gets an edge point for a given vertex.  Throws an exception if the vertex is not on the edge.
      /// </summary>
      /// <param name="vertex">The vertex in question.</param>
      /// <returns>An edge point representing the requested vertex.</returns>
      IEdgePoint GetCurvePoint(OblaLio.Modeler.IVertex vertex);

      /// <summary>
      /// Gets the geometry of this edge
      /// </summary>
      OblaLio.Geometry.ITrimmedCurve TrimmedCurve { get; }

      /// <summary>
      /// The modeler edge used to represent this edge.
      /// </summary>
      OblaLio.Modeler.IEdge ModelerEdge { get; }

      /// <summary>
      /// Gets a collection of adjacent faces.
      /// </summary>
      System.Collections.Generic.ICollection<IDesignFace> Faces { get; }
   }
}
