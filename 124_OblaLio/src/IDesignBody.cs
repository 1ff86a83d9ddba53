using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
   /// <summary>
   /// A collection of faces that makes up the volume of a part
   /// </summary>
   public interface IDesignBody : IHasLayer, IEvaluation, IDeleteStateProvider,
      IHasMoniker<IEvaluation>, IHasMoniker<IDesignBody>, IHasVisibility, IHasColor, IBoundedGeometric,
      IHasMoniker<IBoundedGeometric>, IBoundedSpatial
   {
      /// <summary>
      /// The moniker of the body
      /// </summary>
      new IMoniker<IDesignBody> Moniker { get; }

      /// <summary>
      /// Gets the target moniker of this geometry object.
      /// </summary>
      /// <param name="sourceContext">The context the user is at.</param>
      new IMoniker<IDesignBody> GetTargetMoniker(IEvalContext sourceContext);

      /// <summary>
      /// The faces of the body.
      /// Body is a collection of faces bounded by edges.
      /// </summary>
      ICollection<IDesignFace> Faces { get; }

      /// <summary>
      /// The edges of the body.
      /// Body is a collection of faces bounded by edges.
      /// </summary>
      ICollection<IDesignEdge> Edges { get; }

      /// <summary>
      /// How the body is shaped.
      /// </summary>
      IBodyForm Form { get; }

      /// <summary>
      /// Type of the body.
      /// </summary>
      DesignBodyType Type { get; set; }

      /// <summary>
      /// Returns whether direct shape modification is allowed on this body.
      /// </summary>
      /// <returns></returns>
      bool IsDirectGeometryModificationAllowed();

      /// <summary>
      /// Returns whether direct shape modification is allowed on this body.
      /// </summary>
      /// <returns></returns>
      bool IsDirectGeometryModificationAllowed(out string message);
   }
}
