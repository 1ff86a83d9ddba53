namespace OblaLio
{
   /// <summary>
   /// Represents surface topology object in a part occurrence
   /// </summary>
   public interface IDesignFaceOcc : IDesignFace, IGeometric, IEvaluation, IDeleteStateProvider,
      IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>,
      OblaLio.Geometry.IBoundedSpatial, IOccurrence<IDesignFace>, IHasMoniker<IDesignFace>, IGeometricOcc, IBoundedGeometricOcc
   {
      /// <summary>
      /// The face on which this occurrence is based.
      /// </summary>
      IDesignFace Original { get; }

      /// <summary>
      /// Gets the master face for this face occurrence.
      /// That face represents the same topological feature in the master part.
      /// </summary>
      new IDesignFace Master { get; }
   }
}
