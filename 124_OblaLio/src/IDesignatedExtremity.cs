namespace OblaLio
{
   /// <summary>
   /// A designated extreme entity.
   /// </summary>
   public interface IDesignatedExtremity
   {
      /// <summary>
      /// A nominal face of this extremity
      /// </summary>
      INominalFace NominalFace { get; }

      /// <summary>
      /// A direction as a nominal edge.
      /// </summary>
      INominalEdge DirectionEdge { get; }

      /// <summary>
      /// A label.
      /// </summary>
      string Label { get; }
   }
}
