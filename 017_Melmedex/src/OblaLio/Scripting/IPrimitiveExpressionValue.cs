namespace OblaLio.Scripting
{
    /// <summary>
    /// An expression value that is a plain value (a number, text, flag, enum member or custom input such as a
    /// block selector) rather than a composite of parameters.
    /// </summary>
    public interface IPrimitiveExpressionValue : IExpressionValue
    {
        object Value { get; }
    }
}
