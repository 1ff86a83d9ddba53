using System;

namespace OblaLio.Scripting
{
    /// <summary>
    /// A block whose script is one expression (a parameter or variable of the feature track): its parameter, the
    /// type and value the expression gave, and a run of the block inside a command.
    /// </summary>
    public interface IExpressionBlock : IBlockBase
    {
        IScriptBlockParameterBase __Parameter { get; }
        Type __Type { get; }
        object __Value { get; }
        IBlockResult __RunInsideCommand();
    }
}
