namespace TypeDerivationContracts.Contexts
{
    /// <summary>
    /// The kind of place in a script a context stands for; intellisense picks what it lists by it.
    /// </summary>
    public enum ContextType
    {
        Unknown,
        None,
        General,
        Module,
        Global,
        Scope,
        LocalScope,
        NewScope,
        Namespace,
        Import,
        FromImport,
        Class,
        ClassBody,
        ClassDeclarationName,
        Function,
        Body,
        Decorators,
        Parameter,
        Expression,
        Identifier,
        Reference,
        Member,
        Dot,
        Type,
        TypeToEnd,
        IndexEnd,
        List,
        Assignment,
        AssignmentStatementLeft,
        LoopVariableReference,
        Line,
        LogicalLine
    }
}
