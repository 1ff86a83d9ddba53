namespace OblaLio
{
   using System.Linq;

   using Geometry;
   using OblaLio.Modeler;

   /// <summary>
   /// Struct containing a body for display and a NominalThreadEdgeDisplay populated with trimcurves for edges
   /// </summary>
   public struct NominalThreadEdgeDisplayBody
   {
      private readonly ISolidBody body;
      private readonly NominalThreadEdgeDisplay edgeDisplay;
      private readonly bool isLocalCopy;

      internal NominalThreadEdgeDisplayBody(ISolidBody body, NominalThreadEdgeDisplay edgeDisplay, bool isLocalCopy)
      {
         this.body = body;
         this.edgeDisplay = edgeDisplay;
         this.isLocalCopy = isLocalCopy;
      }

      /// <summary>
      /// Body used for displaying a threaded edge.
      /// </summary>
      public ISolidBody Body => this.body;

      /// <summary>
      /// The NominalThreadEdgeType of this display
      /// </summary>
      public NominalThreadEdgeType EdgeType => this.edgeDisplay.EdgeType;

      /// <summary>
      /// The thread trimcurve for display, and the NominalThreadEdegType of this edge's display body.
      /// </summary>
      public NominalThreadEdgeDisplay EdgeDisplay => this.edgeDisplay;
      
      /// <summary>
      /// Indicates whether this displayBody is a local copy created from the TryGetTemporaryEdgeDisplay.
      /// If so --- the caller must dispose the body.
      /// </summary>
      public bool IsLocalCopy => this.isLocalCopy;

      /// <summary>
      /// Transform the shape by the Matrix.  Leave 'this' unchanged.
      /// </summary>
      public NominalThreadEdgeDisplayBody CreateTransformedCopy(Matrix trans)
      {
         // The body is copied before it is transformed so that the shared body is left unmoved.
         ISolidBody bodyCopy = this.Body.Copy(tracker: null);
         bodyCopy.Transform(trans);
         // The result is always marked as a local copy, so the caller owns the copied body and
         // must dispose it. The edge curves are transformed by the same matrix to stay in step
         // with the body.
         return new NominalThreadEdgeDisplayBody(bodyCopy, this.edgeDisplay.CreateTransformedCopy(trans), isLocalCopy: true);
      }
   }
}
