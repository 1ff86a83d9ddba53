namespace OblaLio.Api.V16.Scripting.PowerSelection
{
    /// <summary>
    /// This represents the type of relation (as V17's): the category it belongs to and the
    /// program's relation kind behind it. RelationType is read only and cannot be instantiated
    /// directly.
    /// </summary>
    public class RelationType
    {
        /// <summary>
        /// Returns the category of relation type.
        /// </summary>
        public RelationCategory Category { get; private set; }

        /// <summary>
        /// The program's relation kind (one of the inferred relations' RelationType values), boxed,
        /// so one class carries every kind. Equality and hashing defer to it.
        /// </summary>
        internal object Type { get; private set; }

        internal RelationType(object type, RelationCategory category)
        {
            Type = type;
            Category = category;
        }

        /// <summary>
        /// The kind's name, rounds named as the scripting names them ("Round" for "Fillet").
        /// </summary>
        public string Description => Type.ToString().Replace("Fillet", "Round");

        public override string ToString()
        {
            return Description;
        }

        public override bool Equals(object obj)
        {
            var other = obj as RelationType;
            return other != null && Equals(Type, other.Type);
        }

        public override int GetHashCode()
        {
            return Type != null ? Type.GetHashCode() : 0;
        }
    }
}
