using System;

namespace OblaLio
{
    /// <summary>
    /// Other names the object model knows a class by. DefinitionHasSameAlias says that the class
    /// whose definition an occurrence class shares answers to the same names.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false)]
    public sealed class AliasAttribute : Attribute
    {
        public AliasAttribute(string[] aliases)
        {
            Aliases = aliases;
        }

        public string[] Aliases { get; }

        public bool DefinitionHasSameAlias { get; set; }
    }
}
