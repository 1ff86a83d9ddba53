using System.Runtime.InteropServices;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Holds the single modeler, created only after the native kernel starts.
    /// </summary>
    internal class FMModeler : IFMModeler
    {
        //
        // Static Methods
        //
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Start(ModelerStartArguments startArgs)
        {
            bool result;
            // If the kernel fails to start, no modeler is created and Modeler keeps its previous
            // value.
            if (FMKernel.Kernel.Start(false))
            {
                FMModeler.m_modeler = new FMModeler();
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        public static void Stop()
        {
            // The modeler is cleared before the kernel stops, so callers see null rather than a
            // modeler whose kernel has stopped.
            FMModeler.m_modeler = null;
            FMKernel.Kernel.Stop();
        }

        /// <summary>
        /// Null before a successful Start and after Stop.
        /// </summary>
        public static IFMModeler Modeler
        {
            get
            {
                return FMModeler.m_modeler;
            }
        }

        //
        // Constructors
        //
        public FMModeler()
        {
        }

        //
        // Static Fields
        //
        private static IFMModeler m_modeler = null;
    }
}
