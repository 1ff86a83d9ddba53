using TypeDerivationContracts.Expressions;

namespace PythonDerivationContracts.Expressions
{
    /// <summary>
    /// A class statement: declares a class by name and opens its scope.
    /// </summary>
    public interface IClassStatement : IDeclaration, IScopedStatement, IHasName
    {
        string Name { get; }
    }
}
