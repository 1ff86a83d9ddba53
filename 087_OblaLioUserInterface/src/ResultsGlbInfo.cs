/*
 * Plain holder of public fields for a file name, directory, two flags and a scene.
 */
using System;

namespace OblaLio.UserInterface
{
    public class ResultsGlbInfo
    {
        public String FileName;
        public String FileDirectory;
        public bool UseAppTempDirectory;
        public bool DeleteTempFiles;
        public GraphicsScene Scene;

        /// <summary>
        /// Sets nothing, so strings and Scene start null and both flags false.
        /// </summary>
        public ResultsGlbInfo()
        {

        }
    }
}
