namespace OblaLio.Scripting
{
    /// <summary>
    /// A script block that holds a value once it has run (a variable or method block): callers read the value to
    /// find, for instance, the selection a block made.
    /// </summary>
    public interface IHasValueBlock
    {
        object __Value { get; }

        /// <summary>The type the block's script is derived to give, when type derivation knows it; else null.</summary>
        TypeDerivationContracts.Types.IParsedType __ReflectedType { get; }

        /// <summary>The type of the value the block gave when it last ran; null before it has a value.</summary>
        TypeDerivationContracts.Types.IParsedType __RuntimeType { get; }
    }
}
