namespace OblaLio
{
    /// <summary>
    /// Holds the forwarder that answers for custom objects: the add-in manager sets it once the
    /// add-ins are loaded and connected; until then no type is declared.
    /// </summary>
    public static class CustomObject
    {
        private static ICustomObjectForwarder forwarder = new CustomObjectForwarder();

        public static void Initialize(ICustomObjectForwarder customObjectForwarder)
        {
            forwarder = customObjectForwarder;
        }

        /// <summary>
        /// The decoration (name, group, images) the add-in gives the object's type.
        /// </summary>
        public static Decoration GetDecoration(ICustomObject custom)
        {
            return forwarder.GetDecoration(custom.Type);
        }
    }
}
