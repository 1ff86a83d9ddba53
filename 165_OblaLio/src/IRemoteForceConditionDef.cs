using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// The definition of a remote force condition.
    /// </summary>
    public interface IRemoteForceConditionDef : IRemoteConditionDef, INominalBoundaryConditionDef, IDefinition, System.ICloneable, ISpecialResultsDef, IHasName, IApolloUndoRedo, IHasOrigin
    {
    }
}
