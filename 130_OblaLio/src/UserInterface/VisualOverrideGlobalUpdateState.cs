using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A snapshot of the update state of the visual overrides (the attribute tables that hold
    /// them). Keep one and compare it with a later one to tell whether any visual override has
    /// changed.
    /// </summary>
    public struct VisualOverrideGlobalUpdateState : IEquatable<VisualOverrideGlobalUpdateState>
    {
        private readonly DefinitionGlobalUpdateState attributeTableUpdateState;

        /// <summary>
        /// The state of the attribute tables of the document, or of all documents in this
        /// process when doc is null.
        /// </summary>
        public VisualOverrideGlobalUpdateState(IDocument doc)
        {
            attributeTableUpdateState = doc == null
                ? AttributeTableDef.GlobalUpdateState
                : doc.GetDefinitionGlobalUpdateState(AttributeTableDef.GlobalUpdateStateKey, DefinitionGlobalUpdateStateIncrement.Any);
        }

        public bool IsEmpty
        {
            get { return attributeTableUpdateState.IsEmpty; }
        }

        public bool Equals(VisualOverrideGlobalUpdateState other)
        {
            return attributeTableUpdateState == other.attributeTableUpdateState;
        }

        public override bool Equals(object obj)
        {
            return obj is VisualOverrideGlobalUpdateState && Equals((VisualOverrideGlobalUpdateState)obj);
        }

        public override int GetHashCode()
        {
            return attributeTableUpdateState.GetHashCode();
        }

        public override string ToString()
        {
            return attributeTableUpdateState.ToString();
        }

        public static bool operator ==(VisualOverrideGlobalUpdateState first, VisualOverrideGlobalUpdateState second)
        {
            return first.Equals(second);
        }

        public static bool operator !=(VisualOverrideGlobalUpdateState first, VisualOverrideGlobalUpdateState second)
        {
            return !first.Equals(second);
        }
    }
}
