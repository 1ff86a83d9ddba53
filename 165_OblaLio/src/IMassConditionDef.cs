using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// The definition of a mass condition.
    /// </summary>
    public interface IMassConditionDef : IRemoteConditionDef, INominalBoundaryConditionDef, IDefinition, System.ICloneable, ISpecialResultsDef, IHasName, IApolloUndoRedo, IHasOrigin
    {
    }
}
