namespace OblaLio
{
    /// <summary>
    /// The definition of a gravity condition.
    /// </summary>
    public interface IGravityConditionDef : INominalBoundaryConditionDef, IDefinition, System.ICloneable, ISpecialResultsDef, IHasName, IApolloUndoRedo
    {
    }
}
