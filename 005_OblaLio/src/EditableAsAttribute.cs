using System;

namespace OblaLio
{
    /// <summary>
    /// Marks a definition with the evaluation interface it is edited through.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
    public sealed class EditableAsAttribute : Attribute
    {
        public EditableAsAttribute(Type editableType)
        {
            EditableType = editableType;
        }

        public Type EditableType { get; }
    }
}
