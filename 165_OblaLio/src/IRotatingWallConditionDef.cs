using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// The definition of a rotating wall condition.
    /// </summary>
    public interface IRotatingWallConditionDef : IRemoteConditionDef, INominalBoundaryConditionDef, IDefinition, System.ICloneable, ISpecialResultsDef, IHasName, IApolloUndoRedo, IHasOrigin
    {
    }
}
