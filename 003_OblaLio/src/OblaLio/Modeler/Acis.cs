namespace OblaLio.Modeler
{
    public static partial class Acis
    {
        /// <summary>
        /// Calling Start again replaces the adapter; Modeler returns null until Start has run.
        /// </summary>
        public static void Start(ModelerStartArguments startArguments)
        {
            m_modeler = new global::AcisModeler(startArguments);
        }

        public static IModeler Modeler
        {
            get
            {
                return m_modeler;
            }
        }

        private static global::AcisModeler m_modeler = null;
    }
}
