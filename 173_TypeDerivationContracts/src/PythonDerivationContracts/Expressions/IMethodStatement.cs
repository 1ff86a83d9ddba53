using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Types;

namespace PythonDerivationContracts.Expressions
{
    /// <summary>
    /// A def statement: declares a function or method by name and opens its scope.
    /// </summary>
    public interface IMethodStatement : IDeclaration, IScopedStatement, IHasName
    {
        string Name { get; }
        bool IsStatic { get; }

        /// <summary>
        /// Tells a method the type of the class it is declared in.
        /// </summary>
        void SetClassType(IParsedType type);
    }
}
