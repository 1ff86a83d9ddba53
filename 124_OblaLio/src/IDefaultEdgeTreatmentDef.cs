using System;

namespace OblaLio
{
   /// <summary>
   /// Fillet Definition
   /// </summary>
   public interface IDefaultEdgeTreatmentDef : IDefinition, ICloneable
   {
      /// <summary>
      /// The radius of the fillet
      /// </summary>
      double BlendRadius { get; set; }

      /// <summary>
      /// Evaluates the definition
      /// </summary>
      /// <param name="context"></param>
      /// <returns></returns>
      new IDefaultEdgeTreatment GetEvaluation(IEvalContext context);
   }
}
