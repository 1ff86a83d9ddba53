using OblaLio.Scripting_Legacy;

namespace OblaLio.Scripting
{
    /// <summary>
    /// A variable block holding a plain (primitive) value created directly by the user.
    /// </summary>
    public interface IReplayPrimitiveVariableBlock : IReplayParameterBlockInterface, IReplayBlockBase_Legacy
    {
    }
}
