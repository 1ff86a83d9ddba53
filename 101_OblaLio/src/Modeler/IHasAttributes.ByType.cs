namespace OblaLio.Modeler
{
    /// <summary>
    /// Topology that can hold text attributes by type.
    /// </summary>
    public partial interface IHasAttributes
    {
        string GetAttribute(AttributeType type);
        void SetAttribute(AttributeType type, string value);
        /// <summary>
        /// traversal selects which attributes are removed; Deep, the default, also takes those of the
        /// faces and edges.
        /// </summary>
        void RemoveAttributes(Traversal traversal = Traversal.Deep);
    }
}
