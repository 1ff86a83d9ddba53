using System.Collections.Generic;

namespace OblaLio
{
   /// <summary>
   /// An instance of a design.
   /// </summary>
   public interface IDesign: IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDesign>, OblaLio.IRootEvaluation
   {
      /// <summary>
      /// The moniker for this evaluation.
      /// </summary>
      new OblaLio.IMoniker<OblaLio.IDesign> Moniker { get; }
      
      /// <summary>
      /// Gets the target moniker of this evaluation.
      /// </summary>
      new OblaLio.IMoniker<OblaLio.IDesign> GetTargetMoniker(OblaLio.IEvalContext sourceContext);
      
      /// <summary>
      /// The definition for this object.
      /// </summary>
      new OblaLio.IDesignDef Definition { get; }
   
      /// <summary>
      /// All the parts that make up this design.
      /// </summary>
      System.Collections.Generic.ICollection<IPart> Parts { get; }

      /// <summary>
      /// The primary evaluation of the definition's root part.
      /// </summary>
      IPart RootPart { get; }

      /// <summary>
      /// Generate a new id for this evaluation.
      /// </summary>
      /// <returns>An integer for use as a new item id for this evaluation.</returns>
      int GenerateId();
   }
}
