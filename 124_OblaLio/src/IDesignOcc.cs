namespace OblaLio
{
   /// <summary>
   /// An instance of a assembly part.
   /// </summary>
   public interface IDesignOcc : IDesign, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDesign>, IRootEvaluation, IOccurrence<IDesign>
   {
      /// <summary>
      /// The document on which this occurrence is based.
      /// </summary>
      IDesign Original { get; }

      /// <summary>
      /// The document which this occurrence represents during part loading operations.
      /// </summary>
      new IDesign Master { get; }
   }
}
