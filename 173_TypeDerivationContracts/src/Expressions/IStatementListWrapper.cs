using System.Collections.Generic;

namespace TypeDerivationContracts.Expressions
{
    /// <summary>
    /// A statement holding a block of statements (for, while, with, try).
    /// </summary>
    public interface IStatementListWrapper : IStatement
    {
        IList<INode> InnerStatements { get; }
    }
}
