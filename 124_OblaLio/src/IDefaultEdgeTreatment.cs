namespace OblaLio
{
   /// <summary>
   /// Fillet or chamfer interface
   /// </summary>
   public interface IDefaultEdgeTreatment : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDefaultEdgeTreatment>
   {
      /// <summary>
      /// The blend radius of the fillet
      /// </summary>
      double BlendRadius { get; set; }

      /// <summary>
      /// The moniker of fillet
      /// </summary>
      new IMoniker<IDefaultEdgeTreatment> Moniker { get; }

      /// <summary>
      /// Gets the target moniker
      /// </summary>
      /// <param name="sourceContext"></param>
      /// <returns></returns>
      new IMoniker<IDefaultEdgeTreatment> GetTargetMoniker(IEvalContext sourceContext);

      /// <summary>
      /// The definition
      /// </summary>
      IDefaultEdgeTreatmentDef Definition { get; }

      /// <summary>
      /// The part to evaluate in
      /// </summary>
      IPart Parent { get; set; }
   }
}
