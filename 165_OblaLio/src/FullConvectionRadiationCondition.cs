/*
 * Evaluation-side view of a convection-plus-radiation boundary condition: Emissivity and
 * FarfieldTemperature read and write straight through to the definition, whose setters take care
 * of undo backup and modification marking, and copying hands this condition to
 * CopyFullConvRadiationBcProxy.
 */
using ApolloSolutionDefinitionManaged;
using OblaLio.Geometry;

namespace OblaLio
{
  public class FullConvectionRadiationCondition : FullConvectionCondition, IFullConvectionRadiationCondition, IFullConvectionCondition, INominalBoundaryCondition, ICompositeFaceObject, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<INominalBoundaryCondition>, IHasMeshReplaceableReference, IHasName, ISpecialResultsEvaluation
  {
    protected internal FullConvectionRadiationCondition(
      IEvalContext context,
      IFullConvectionRadiationConditionDef def)
      : base(context, (IFullConvectionConditionDef)def)
    {
    }

    public new IFullConvectionRadiationConditionDef Definition => (IFullConvectionRadiationConditionDef)base.Definition;

        public double Emissivity
    {
      get => this.Definition.Emissivity;
      set => this.Definition.Emissivity = value;
    }

    public double FarfieldTemperature
    {
      get => this.Definition.FarfieldTemperature;
      set => this.Definition.FarfieldTemperature = value;
    }

    /// <summary>
    /// The proxy reads emissivity and far-field temperature once, in its constructor, so edits made
    /// to this condition afterwards do not reach an existing proxy.
    /// </summary>
    public override ICopyBcProxy GetCopyBcProxy()
        => new CopyFullConvRadiationBcProxy(this);
  }
}
