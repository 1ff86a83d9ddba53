namespace OblaLio
{
   using Geometry;

   /// <summary>
   /// Struct containing threading and original trimcurve of thread edge
   /// </summary>
   public struct NominalThreadEdgeDisplay
   {
      private readonly ITrimmedCurve trimCurve;
      private readonly NominalThreadEdgeType edgeType;
      private readonly ITrimmedCurve originalTrimCurve;

      internal NominalThreadEdgeDisplay(ITrimmedCurve trimCurve, NominalThreadEdgeType edgeType, ITrimmedCurve originalTrimCurve)
      {
         this.trimCurve = trimCurve;
         this.edgeType = edgeType;
         this.originalTrimCurve = originalTrimCurve;
      }

      /// <summary>
      /// This replaces only the display curve and keeps the other value's edge kind and original
      /// curve.
      /// </summary>
      internal NominalThreadEdgeDisplay(ITrimmedCurve trimCurve, NominalThreadEdgeDisplay other)
      {
         this.trimCurve = trimCurve;
         this.edgeType = other.edgeType;
         this.originalTrimCurve = other.originalTrimCurve;
      }

      /// <summary>
      /// The thread trimcurve for display
      /// </summary>
      public ITrimmedCurve TrimCurve => this.trimCurve;

      /// <summary>
      /// The NominalThreadEdgeType of this edge
      /// </summary>
      public NominalThreadEdgeType EdgeType => this.edgeType;

      /// <summary>
      /// For a non-threaded nominal edge, return the trim curve on construction thread face
      /// </summary>
      public ITrimmedCurve OriginalTrimCurve => this.originalTrimCurve;

      /// <summary>
      /// Transform the shape by the Matrix.  Leave 'this' unchanged.
      /// </summary>
      public NominalThreadEdgeDisplay CreateTransformedCopy(Matrix trans)
      {
         // For the identity matrix the struct is returned as is, and its curves are shared with
         // the original.
         if (trans.IsIdentity)
            return this;

         ITrimmedCurve copyTrimcurve = TrimmedCurve.Create(this.trimCurve, trans);
         // When the display curve and the original curve are the same instance, one transformed
         // copy is reused for both. This keeps them the same instance in the result and avoids a
         // second transform.
         ITrimmedCurve copyOriginalTrimcurve = object.ReferenceEquals(this.trimCurve, this.originalTrimCurve)
            ? copyTrimcurve
            : TrimmedCurve.Create(this.originalTrimCurve, trans);

         return new NominalThreadEdgeDisplay(copyTrimcurve, this.edgeType, copyOriginalTrimcurve);
      }
   }
}
