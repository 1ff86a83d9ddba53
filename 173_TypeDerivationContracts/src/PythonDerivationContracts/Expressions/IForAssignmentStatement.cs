using System.Collections.Generic;
using TypeDerivationContracts.Expressions;

namespace PythonDerivationContracts.Expressions
{
    /// <summary>
    /// The target of a for loop or comprehension: the name (or tuple of names) bound from each item.
    /// </summary>
    public interface IForAssignmentStatement : IDeclaration
    {
        string Name { get; }
        IList<string> TupleNames { get; }
    }
}
