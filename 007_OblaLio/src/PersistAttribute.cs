using System;

namespace OblaLio
{
    /// <summary>
    /// Marks a definition field that the definition persists (BlockDef's fields, which its
    /// GetObjectData writes and SetObjectData reads). The serialization is written by hand, so
    /// nothing reads the attribute: it keeps the flags as given.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal sealed class PersistAttribute : Attribute
    {
        public PersistAttribute(bool persist)
            : this(persist, true)
        {
        }

        public PersistAttribute(bool persist, bool secondFlag)
        {
            Persist = persist;
            SecondFlag = secondFlag;
        }

        public bool Persist { get; }

        public bool SecondFlag { get; }
    }
}
