using System;

namespace OblaLio
{
    /// <summary>
    /// Attribute to make the containing class the root class of the hierarchy.
    /// This allows "AddDefinitionTo" to be bound at the doc, selection, or definition list level.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class FamilyHeadAttribute : Attribute { }
}
