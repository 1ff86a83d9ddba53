/*
 * Holds a process-wide switch for writing a blocking log file. It is seeded from
 * IncubatorOptions.BlockingLog when the type is first initialized and can be set afterwards.
 */
using OblaLio;

namespace OblaLio.BlockModeler
{
    public class BlockingDebugOptions
    {
        static bool createLogFile = IncubatorOptions.BlockingLog;
        public static bool CreateLogFile
        {
            get
            {
                return createLogFile;
            }
            set
            {
                createLogFile = value;
            }
        }
    }
}
