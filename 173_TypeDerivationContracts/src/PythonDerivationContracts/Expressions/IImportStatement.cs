using TypeDerivationContracts.Expressions;

namespace PythonDerivationContracts.Expressions
{
    /// <summary>
    /// An import or from-import statement.
    /// </summary>
    public interface IImportStatement : IStatement
    {
        /// <summary>
        /// Gets the module a from-import takes names from, or null.
        /// </summary>
        string FromName { get; }
    }
}
