namespace TypeDerivationContracts.HelperTypes
{
    /// <summary>
    /// Unary and binary operators of a script expression, as the engines share them.
    /// </summary>
    public enum OperatorType
    {
        None,
        Not,
        Pos,
        Invert,
        Negate,
        Add,
        Subtract,
        Multiply,
        Divide,
        Mod,
        BitwiseAnd,
        BitwiseOr,
        Xor,
        LeftShift,
        RightShift,
        Power,
        FloorDivide,
        LessThan,
        LessThanOrEqual,
        GreaterThan,
        GreaterThanOrEqual,
        Equal,
        NotEqual
    }
}
