using System.Collections.Generic;
using TypeDerivationContracts.Expressions;

namespace PythonDerivationContracts.Expressions
{
    /// <summary>
    /// An assignment: the names it binds (plain, dotted, unpacked from a tuple) and the value on its right.
    /// </summary>
    public interface IAssignmentStatement : IDeclaration, IStatement
    {
        IList<IList<string>> DottedNames { get; }
        IList<string> Names { get; }
        IList<string> TupleNames { get; }
        IExpression Right { get; }
    }
}
