/*
 * Holds the TraceStartup hook that modeler startup calls with progress labels.
 */
using OblaLio.Core.Design.Properties;
using OblaLio.TranslatorUtilities;

namespace OblaLio
{
    class Program
    {
        public static void TraceStartup(string s)
        {
        }

    }
}
