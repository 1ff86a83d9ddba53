using System;

namespace OblaLio.Scripting
{
    /// <summary>
    /// A block whose script is one expression (a parameter or variable of the feature track): its parameter, the
    /// type and value the expression gave, the value type set for it in place of its parameter's, and runs of the
    /// block: inside a command, outside one, or as the feature track's run chooses.
    /// </summary>
    public interface IExpressionBlock : IBlockBase
    {
        IScriptBlockParameterBase __Parameter { get; }
        Type __Type { get; }
        object __Value { get; }
        IBlockResult __RunInsideCommand();
        ScriptValueType? __ValueTypeOverride { get; set; }
        IBlockResult __RunOutsideCommand();
        IBlockResult __Run();
    }
}
