namespace OblaLio.Scripting
{
    /// <summary>
    /// The script info of an expression block: its one parameter holds the expression, whose value type the views
    /// read.
    /// </summary>
    public interface IExpressionBlockInfo : IScriptInfo
    {
        IScriptBlockParameterBase Parameter { get; }
    }
}
