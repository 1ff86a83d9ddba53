using System.Collections.Generic;

namespace OblaLio
{
   /// <summary>
   /// Represents surface topology object in a design body
   /// </summary>
   public interface IDesignFace : IGeometric, IEvaluation, IDeleteStateProvider,
      IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>,
      OblaLio.Geometry.IBoundedSpatial, IHasMoniker<IDesignFace>
   {
      /// <summary>
      /// Gets the moniker of this face
      /// </summary>
      new IMoniker<IDesignFace> Moniker { get; }

      /// <summary>
      /// Gets the target moniker of this geometry object.
      /// </summary>
      /// <param name="sourceContext">The context the user is at.</param>
      new IMoniker<IDesignFace> GetTargetMoniker(IEvalContext sourceContext);

      /// <summary>
      /// Gets the parent body of this geometry object.
      /// </summary>
      IDesignBody Parent { get; }

      /// <summary>
      /// Gets the modeler facet representing the face
      /// </summary>
      OblaLio.Modeler.IFace ModelerFace { get; }

      /// <summary>
      /// Gets a collection of adjacent faces.
      /// </summary>
      System.Collections.Generic.ICollection<IDesignFace> AdjacentFaces { get; }

      /// <summary>
      /// Gets a collection of adjacent edges.
      /// </summary>
      System.Collections.Generic.ICollection<IDesignEdge> Edges { get; }

      /// <summary>
      /// Gets the nominal faces this face stands for.
      /// </summary>
      System.Collections.Generic.ICollection<INominalFace> Faces { get; }
   }
}
