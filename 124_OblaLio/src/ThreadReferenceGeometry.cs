namespace OblaLio
{
   using System;

   /// <summary>
   /// Provides reference geometry for a Thread (e.g., an Edge to define a section curve)
   /// </summary>
   [Serializable]
   public class ThreadReferenceGeometry : ExtensibleBase
   {
      private IMoniker<IGeometric> geometricMoniker;
      /// <summary>
      /// This is null for an edge reference. For a face reference it tells which end face is meant.
      /// </summary>
      private bool? isEnd;

      /// <summary>
      /// This parameterless constructor leaves the moniker and flag null.
      /// </summary>
      protected ThreadReferenceGeometry()
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ThreadReferenceGeometry"/> class.
      /// </summary>
      public ThreadReferenceGeometry(IMoniker<IGeometric> geometricMoniker, bool? isEnd)
      {
         this.geometricMoniker = geometricMoniker;
         this.isEnd = isEnd;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ThreadReferenceGeometry"/> class.
      /// </summary>
      public ThreadReferenceGeometry(INominalEdge nomEdge)
         : this(((IHasMoniker<IGeometric>)nomEdge).Moniker, default(bool?))
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ThreadReferenceGeometry"/> class.
      /// </summary>
      public ThreadReferenceGeometry(INominalFace nomFace, bool isEnd)
         : this(((IHasMoniker<IGeometric>)nomFace).Moniker, isEnd)
      {
      }

      /// <summary>
      /// The geometric moniker that defines the geometry
      /// </summary>
      public IMoniker<IGeometric> GeometricMoniker => this.geometricMoniker;

      /// <summary>
      /// Whether the referenced geometry
      /// </summary>
      public bool? IsEnd => this.isEnd;
   }
}
