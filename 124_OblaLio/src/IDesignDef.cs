using System;

namespace OblaLio
{
   /// <summary>
   /// The definition of a design.
   /// </summary>
   public interface IDesignDef : IDefinition, ICloneable
   {
      /// <summary>
      /// Evaluates this definition to create an IDesign.
      /// </summary>
      /// <param name="context">The the document to create the evaluation in.</param>
      new OblaLio.IDesign GetEvaluation(OblaLio.IEvalContext context);

      /// <summary>
      /// Get the root part, which may be in multiple parts.
      /// </summary>
      IPartDef RootPart { get; }

      /// <summary>
      /// Generate a new id for this evaluation.
      /// </summary>
      /// <returns>An integer for use as a new item id for this evaluation.</returns>
      int GenerateId();
   }
}
