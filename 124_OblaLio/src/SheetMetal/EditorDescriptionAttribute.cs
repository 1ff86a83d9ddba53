using System;

namespace OblaLio.SheetMetal
{
    /// <summary>
    /// The description an editor shows for a property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class EditorDescriptionAttribute : Attribute
    {
        public EditorDescriptionAttribute(string description)
        {
            Description = description;
        }

        public string Description { get; }
    }
}
