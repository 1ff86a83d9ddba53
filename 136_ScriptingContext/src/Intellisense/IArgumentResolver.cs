/*
 * Declares a resolver that exposes a parsed type paired with an integer.
 */
using System;
using TypeDerivationContracts.Types;

namespace ScriptingContext.Intellisense
{
    public interface IArgumentResolver
    {
        Tuple<IParsedType,int> ArgumentType { get; }
    }
}
