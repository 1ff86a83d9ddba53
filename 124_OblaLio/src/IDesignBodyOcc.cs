using OblaLio.Geometry;

namespace OblaLio
{
   /// <summary>
   /// A collection of faces that makes up the volume of a part.
   /// </summary>
   public interface IDesignBodyOcc : IDesignBody, IHasLayer, IEvaluation, IDeleteStateProvider,
      IHasMoniker<IEvaluation>, IHasMoniker<IDesignBody>, ITransformOcc, IHasVisibility, IHasColor, IBoundedGeometric,
      IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IOccurrence<IDesignBody>, IOccurrence<IHasLayer>
   {
      /// <summary>
      /// The body on which this occurrence is based.
      /// </summary>
      IDesignBody Original { get; }

      /// <summary>
      /// The definition for this object.
      /// </summary>
      new IDesignBody Master { get; }
   }
}
