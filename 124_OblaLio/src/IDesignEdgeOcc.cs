namespace OblaLio
{
   /// <summary>
   /// Represents curve topology object in a part occurrence
   /// </summary>
   public interface IDesignEdgeOcc : IDesignEdge, ISegment, IGeometric, IEvaluation, IDeleteStateProvider,
      IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>,
      OblaLio.Geometry.IBoundedSpatial, IOccurrence<IDesignEdge>, IHasMoniker<ISegment>,
      IHasMoniker<IDesignEdge>, ISegmentOcc
   {
      /// <summary>
      /// The edge on which this occurrence is based.
      /// </summary>
      IDesignEdge Original { get; }

      /// <summary>
      /// Gets the master edge for this edge occurrence.
      /// That edge represents the same topological feature in the master part.
      /// </summary>
      new IDesignEdge Master { get; }
   }
}
