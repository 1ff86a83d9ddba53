using System;

namespace OblaLio
{
    /// <summary>
    /// Names the class of evaluations whose definition an occurrence class shares.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class HasSharedDefinitionAttribute : Attribute
    {
        public HasSharedDefinitionAttribute(Type definitionClass)
        {
            DefinitionClass = definitionClass;
        }

        public Type DefinitionClass { get; }
    }
}
