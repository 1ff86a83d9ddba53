namespace OblaLio
{
    /// <summary>
    /// Holds the forwarder that answers for lightweight custom objects: the add-in manager sets
    /// it once the add-ins are loaded and connected; until then no type is declared.
    /// </summary>
    public static class ImplicitCustomObject
    {
        private static IImplicitCustomObjectForwarder forwarder = new ImplicitCustomObjectForwarder();

        public static void Initialize(IImplicitCustomObjectForwarder implicitCustomObjectForwarder)
        {
            forwarder = implicitCustomObjectForwarder;
        }
    }
}
